/*
 * Controller for a row in friend search results; it adds no logic and only calls the base class
 * during view model initialization.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class SearchFriendRowController : SearchFriendRowControllerBase
{

    public SearchFriendRowController()
    {
    }

    public override void InitializeSearchFriendRow(SearchFriendRowViewModel viewModel)
    {
        base.InitializeSearchFriendRow(viewModel);
    }
    
}
