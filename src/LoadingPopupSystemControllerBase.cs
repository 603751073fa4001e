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

public partial class LoadingPopupSystemControllerBase : PopupSystemController
{
    /// <summary>
    /// This runs PopupSystemController setup first, which binds show and hide, and then binds the
    /// loading command, so both sets of commands end up wired.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeLoadingPopupSystem(((LoadingPopupSystemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Blank loading popup view model, built with an empty identifier.
        return new LoadingPopupSystemViewModel(string.Empty);
    }
    
    /// <summary>
    /// Creating bindings, or initializing the data on view model.  This code is executed once and only once for the view model.  Note, commonly you'll want to create a protected virtual method in the derived class, and invoke it within this method.  EG: InitializeLoadingPopupSystem(var viewModel)
    /// </summary>
    public virtual void InitializeLoadingPopupSystem(LoadingPopupSystemViewModel viewModel)
    {
        // Only ShowLoading is bound here; the popup show and hide commands come from the base
        // setup.
        viewModel.ShowLoading.Action = new Action<ShowLoadingCommand>(this.ShowLoadingHandler);
    }
    
    /// <summary>
    /// Binds to the ShowLoading Command
    /// </summary>
    public virtual void ShowLoading(LoadingPopupSystemViewModel viewModel, OpenLoadingPopupCommand arg)
    {
    }
    
    public virtual void ShowLoadingHandler(ShowLoadingCommand command)
    {
        // The command's Argument is passed on as an OpenLoadingPopupCommand. A sender of the wrong
        // type arrives as null.
        ShowLoading(command.Sender as LoadingPopupSystemViewModel, command.Argument);
    }
}
