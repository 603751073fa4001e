using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for a single entry in the multiple-reward list.
/// </summary>
public class ShowMultipleRewardItemControllerBase : uFrame.MVVM.Controller {
		
    public ShowMultipleRewardItemControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeShowMultipleRewardItem()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so passing a different view model throws InvalidCastException.
        InitializeShowMultipleRewardItem(((ShowMultipleRewardItemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new ShowMultipleRewardItemViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeShowMultipleRewardItem (ShowMultipleRewardItemViewModel viewModel) {
        // The command is bound after base initialization; this assignment overwrites any earlier
        // action.
        viewModel.LoadRewardData.Action = this.LoadRewardDataHandler;
    }
    
    public virtual void LoadRewardData (ShowMultipleRewardItemViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as ShowMultipleRewardItemViewModel, and
    /// calls LoadRewardData()
    /// </summary>
    public virtual void LoadRewardDataHandler (LoadRewardDataCommand command) {
        // The override receives null if the sender is not a ShowMultipleRewardItemViewModel.
        this.LoadRewardData((command.Sender as ShowMultipleRewardItemViewModel));
    }
}
