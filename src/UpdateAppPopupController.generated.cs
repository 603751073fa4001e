using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the update-app popup, with UpdateApp and Close commands.
/// </summary>
public class UpdateAppPopupControllerBase : uFrame.MVVM.Controller {
		
    public UpdateAppPopupControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeUpdateAppPopup()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so any other view model type throws here.
        InitializeUpdateAppPopup(((UpdateAppPopupViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new UpdateAppPopupViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeUpdateAppPopup (UpdateAppPopupViewModel viewModel) {
        // Both actions are assigned after base initialization; a later assignment replaces them.
        viewModel.UpdateApp.Action = this.UpdateAppHandler;
        viewModel.Close.Action = this.CloseHandler;
    }
    
    /// <summary>
    /// Both hooks are empty in the base and in the shown subclass, so these commands do nothing
    /// unless overridden.
    /// </summary>
    public virtual void UpdateApp (UpdateAppPopupViewModel viewModel) {
    }
    
    public virtual void Close (UpdateAppPopupViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as UpdateAppPopupViewModel, and
    /// calls UpdateApp()
    /// </summary>
    public virtual void UpdateAppHandler (UpdateAppCommand command) {
        // The "as" cast yields null for a sender of another type.
        this.UpdateApp((command.Sender as UpdateAppPopupViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as UpdateAppPopupViewModel, and
    /// calls Close()
    /// </summary>
    public virtual void CloseHandler (CloseCommand command) {
        this.Close((command.Sender as UpdateAppPopupViewModel));
    }
}
