/*
 * Controller for a single friend row view model; construction is empty and initialization only
 * calls through to the base class.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class FriendRowController : FriendRowControllerBase
{

    public FriendRowController()
    {
    }

    public override void InitializeFriendRow(FriendRowViewModel viewModel)
    {
        base.InitializeFriendRow(viewModel);
    }
    
}
