using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the Z510 list screen, with its reload command.
/// </summary>
public class Z510ControllerBase : uFrame.MVVM.Controller {
		
    public Z510ControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeZ510()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeZ510(((Z510ViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new Z510ViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeZ510 (Z510ViewModel viewModel) {
        viewModel.ReloadZ510.Action = this.ReloadZ510Handler;
    }
    
    public virtual void ReloadZ510 (Z510ViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as Z510ViewModel, and
    /// calls ReloadZ510()
    /// </summary>
    public virtual void ReloadZ510Handler (ReloadZ510Command command) {
        this.ReloadZ510((command.Sender as Z510ViewModel));
    }
}
