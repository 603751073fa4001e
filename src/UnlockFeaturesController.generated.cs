using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the unlock features controller; its view model declares no commands, so
/// nothing is bound.
/// </summary>
public class UnlockFeaturesControllerBase : uFrame.MVVM.Controller {
		
    public UnlockFeaturesControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeUnlockFeatures()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so a mismatched view model throws InvalidCastException.
        InitializeUnlockFeatures(((UnlockFeaturesViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new UnlockFeaturesViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeUnlockFeatures (UnlockFeaturesViewModel viewModel) {
    }
}
