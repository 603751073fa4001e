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

public partial class RetryPopupSystemControllerBase : PopupSystemController
{
    /// <summary>
    /// Base popup setup runs before the retry commands are bound, so show, hide, retry and click
    /// are all wired.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeRetryPopupSystem(((RetryPopupSystemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Blank retry popup view model, built with an empty identifier.
        return new RetryPopupSystemViewModel(string.Empty);
    }
    
    /// <summary>
    /// Creating bindings, or initializing the data on view model.  This code is executed once and only once for the view model.  Note, commonly you'll want to create a protected virtual method in the derived class, and invoke it within this method.  EG: InitializeRetryPopupSystem(var viewModel)
    /// </summary>
    public virtual void InitializeRetryPopupSystem(RetryPopupSystemViewModel viewModel)
    {
        // ShowRetry carries an OpenRetryPopupCommand argument. ClickRetry passes only the sender.
        viewModel.ShowRetry.Action = new Action<ShowRetryCommand>(this.ShowRetryHandler);
        viewModel.ClickRetry.Action = new Action<ClickRetryCommand>(this.ClickRetryHandler);
    }
    
    /// <summary>
    /// Binds to the ClickRetry Command
    /// </summary>
    public virtual void ClickRetry(RetryPopupSystemViewModel viewModel)
    {
    }
    
    public virtual void ShowRetryHandler(ShowRetryCommand command)
    {
        // A sender of the wrong type arrives in ShowRetry as null.
        ShowRetry(command.Sender as RetryPopupSystemViewModel, command.Argument);
    }
    
    public virtual void ClickRetryHandler(ClickRetryCommand command)
    {
        // The click carries no argument, so an override has to read anything it needs from the
        // view model.
        ClickRetry(command.Sender as RetryPopupSystemViewModel);
    }
    
    /// <summary>
    /// Binds to the ShowRetry Command
    /// </summary>
    public virtual void ShowRetry(RetryPopupSystemViewModel viewModel, OpenRetryPopupCommand arg)
    {
    }
}
