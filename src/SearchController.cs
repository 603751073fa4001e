/*
 * Search view models get a controller with no behaviour of its own beyond calling the base
 * initializer.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class SearchController : SearchControllerBase
{

    public SearchController()
    {
    }

    public override void InitializeSearch(SearchViewModel viewModel)
    {
        base.InitializeSearch(viewModel);
    }
    
}
