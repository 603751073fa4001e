using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the upgrade success popup, with a confirm command and a hide command.
/// </summary>
public class UpgradeSuccessControllerBase : uFrame.MVVM.Controller {
		
    public UpgradeSuccessControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeUpgradeSuccess()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so a mismatched view model throws here.
        InitializeUpgradeSuccess(((UpgradeSuccessViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new UpgradeSuccessViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeUpgradeSuccess (UpgradeSuccessViewModel viewModel) {
        // The confirm and hide commands are bound to separate handlers, so overriding one does not
        // affect the other.
        viewModel.ConfirmUpgradeSuccess.Action = this.ConfirmUpgradeSuccessHandler;
        viewModel.HidePopUp.Action = this.HidePopUpHandler;
    }
    
    /// <summary>
    /// Both hooks are empty in the base and in the shown subclass.
    /// </summary>
    public virtual void ConfirmUpgradeSuccess (UpgradeSuccessViewModel viewModel) {
    }
    
    public virtual void HidePopUp (UpgradeSuccessViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as UpgradeSuccessViewModel, and
    /// calls ConfirmUpgradeSuccess()
    /// </summary>
    public virtual void ConfirmUpgradeSuccessHandler (ConfirmUpgradeSuccessCommand command) {
        // The override receives null when the sender is not an UpgradeSuccessViewModel.
        this.ConfirmUpgradeSuccess((command.Sender as UpgradeSuccessViewModel));
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as UpgradeSuccessViewModel, and
    /// calls HidePopUp()
    /// </summary>
    public virtual void HidePopUpHandler (HidePopUpCommand command) {
        this.HidePopUp((command.Sender as UpgradeSuccessViewModel));
    }
}
