using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the tab menu; OpenTab carries the chosen ButtonToggleViewModel as its
/// argument.
/// </summary>
public class TabMenuControllerBase : uFrame.MVVM.Controller {
		
    public TabMenuControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeTabMenu()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so any other view model type throws here.
        InitializeTabMenu(((TabMenuViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new TabMenuViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeTabMenu (TabMenuViewModel viewModel) {
        // Both commands are bound here; OpenTab's handler forwards the command argument along with
        // the sender.
        viewModel.OpenTab.Action = this.OpenTabHandler;
        viewModel.ResetTab.Action = this.ResetTabHandler;
    }
    
    public virtual void ResetTab (TabMenuViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as TabMenuViewModel, and
    /// calls OpenTab()
    /// </summary>
    public virtual void OpenTabHandler (OpenTabCommand command) {
        // The argument is passed through unchanged, so the override may receive a null tab.
        this.OpenTab((command.Sender as TabMenuViewModel), command.Argument);
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as TabMenuViewModel, and
    /// calls ResetTab()
    /// </summary>
    public virtual void ResetTabHandler (ResetTabCommand command) {
        this.ResetTab((command.Sender as TabMenuViewModel));
    }
    
    /// <summary>
    /// Empty in the base; TabMenuController overrides it to record the current tab.
    /// </summary>
    public virtual void OpenTab (TabMenuViewModel viewModel, ButtonToggleViewModel arg) {
    }
}
