using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the user level-up popup; its only command closes it.
/// </summary>
public class UserLevelUpControllerBase : uFrame.MVVM.Controller {
		
    public UserLevelUpControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeUserLevelUp()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so any other view model type throws InvalidCastException.
        InitializeUserLevelUp(((UserLevelUpViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new UserLevelUpViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeUserLevelUp (UserLevelUpViewModel viewModel) {
        // Replaces any action already set on CloseUserLevelUp.
        viewModel.CloseUserLevelUp.Action = this.CloseUserLevelUpHandler;
    }
    
    public virtual void CloseUserLevelUp (UserLevelUpViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as UserLevelUpViewModel, and
    /// calls CloseUserLevelUp()
    /// </summary>
    public virtual void CloseUserLevelUpHandler (CloseUserLevelUpCommand command) {
        // The "as" cast gives null for a sender of the wrong type.
        this.CloseUserLevelUp((command.Sender as UserLevelUpViewModel));
    }
}
