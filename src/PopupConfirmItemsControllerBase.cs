using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the item confirmation popup, with a yes command and a no command.
/// </summary>
public class PopupConfirmItemsControllerBase : uFrame.MVVM.Controller {
		
    public PopupConfirmItemsControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializePopupConfirmItems()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializePopupConfirmItems(((PopupConfirmItemsViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new PopupConfirmItemsViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializePopupConfirmItems (PopupConfirmItemsViewModel viewModel) {
        viewModel.ConfirmNo.Action = this.ConfirmNoHandler;
        viewModel.ConfirmYes.Action = this.ConfirmYesHandler;
    }
    
    public virtual void ConfirmNo (PopupConfirmItemsViewModel viewModel) {
    }
    
    public virtual void ConfirmYes (PopupConfirmItemsViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as PopupConfirmItemsViewModel, and
    /// calls ConfirmNo()
    /// </summary>
    public virtual void ConfirmNoHandler (ConfirmNoCommand command) {
        this.ConfirmNo((command.Sender as PopupConfirmItemsViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as PopupConfirmItemsViewModel, and
    /// calls ConfirmYes()
    /// </summary>
    public virtual void ConfirmYesHandler (ConfirmYesCommand command) {
        this.ConfirmYes((command.Sender as PopupConfirmItemsViewModel));
    }
}
