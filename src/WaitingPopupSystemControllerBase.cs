using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public partial class WaitingPopupSystemControllerBase : PopupSystemController
{
    /// <summary>
    /// Base popup setup runs before ShowWaiting is bound, so both sets of commands are wired.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeWaitingPopupSystem(((WaitingPopupSystemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Blank waiting popup view model, built with an empty identifier.
        return new WaitingPopupSystemViewModel(string.Empty);
    }
    
    /// <summary>
    /// Creating bindings, or initializing the data on view model.  This code is executed once and only once for the view model.  Note, commonly you'll want to create a protected virtual method in the derived class, and invoke it within this method.  EG: InitializeWaitingPopupSystem(var viewModel)
    /// </summary>
    public virtual void InitializeWaitingPopupSystem(WaitingPopupSystemViewModel viewModel)
    {
        // Only ShowWaiting is bound here; show and hide come from PopupSystemController.
        viewModel.ShowWaiting.Action = new Action<ShowWaitingCommand>(this.ShowWaitingHandler);
    }
    
    /// <summary>
    /// Binds to the ShowWaiting Command
    /// </summary>
    public virtual void ShowWaiting(WaitingPopupSystemViewModel viewModel, OpenWaitingPopupCommand arg)
    {
    }
    
    public virtual void ShowWaitingHandler(ShowWaitingCommand command)
    {
        // A sender of the wrong type arrives in ShowWaiting as null.
        ShowWaiting(command.Sender as WaitingPopupSystemViewModel, command.Argument);
    }
}
