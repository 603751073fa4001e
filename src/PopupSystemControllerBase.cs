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

public partial class PopupSystemControllerBase : uFrame.MVVM.Controller
{
    private LayerManagerViewModel _LayerManager;
    
    [uFrame.IOC.InjectAttribute("LayerManager")]
    public LayerManagerViewModel LayerManager
    {
        get
        {
            return _LayerManager;
        }
        set
        {
            _LayerManager = value;
        }
    }
    
    /// <summary>
    /// Base setup runs before the popup commands are bound. The cast throws if the view model is
    /// not a PopupSystemViewModel.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupSystem(((PopupSystemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Blank popup view model, built with an empty identifier.
        return new PopupSystemViewModel(string.Empty);
    }
    
    /// <summary>
    /// Creating bindings, or initializing the data on view model.  This code is executed once and only once for the view model.  Note, commonly you'll want to create a protected virtual method in the derived class, and invoke it within this method.  EG: InitializePopupSystem(var viewModel)
    /// </summary>
    public virtual void InitializePopupSystem(PopupSystemViewModel viewModel)
    {
        // Derived popup controllers call this through base.Initialize. Any derived override that
        // skips the base call leaves show and hide unbound.
        viewModel.ShowPopupSystem.Action = new Action<ShowPopupSystemCommand>(this.ShowPopupSystemHandler);
        viewModel.HidePopupSystem.Action = new Action<HidePopupSystemCommand>(this.HidePopupSystemHandler);
    }
    
    /// <summary>
    /// Binds to the ShowPopupSystem Command
    /// </summary>
    public virtual void ShowPopupSystem(PopupSystemViewModel viewModel)
    {
    }
    
    /// <summary>
    /// Binds to the HidePopupSystem Command
    /// </summary>
    public virtual void HidePopupSystem(PopupSystemViewModel viewModel)
    {
    }
    
    public virtual void ShowPopupSystemHandler(ShowPopupSystemCommand command)
    {
        // The show and hide handlers cast with "as", so a sender of another type reaches the
        // override as null.
        ShowPopupSystem(command.Sender as PopupSystemViewModel);
    }
    
    public virtual void HidePopupSystemHandler(HidePopupSystemCommand command)
    {
        HidePopupSystem(command.Sender as PopupSystemViewModel);
    }
}
