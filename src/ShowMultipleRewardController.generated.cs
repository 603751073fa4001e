using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the multiple-reward controller; it has the same single-command shape as the
/// item reward controller.
/// </summary>
public class ShowMultipleRewardControllerBase : uFrame.MVVM.Controller {
		
    public ShowMultipleRewardControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeShowMultipleReward()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so any other view model type throws here.
        InitializeShowMultipleReward(((ShowMultipleRewardViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new ShowMultipleRewardViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeShowMultipleReward (ShowMultipleRewardViewModel viewModel) {
        // Replaces any action already set on LoadRewardData.
        viewModel.LoadRewardData.Action = this.LoadRewardDataHandler;
    }
    
    public virtual void LoadRewardData (ShowMultipleRewardViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as ShowMultipleRewardViewModel, and
    /// calls LoadRewardData()
    /// </summary>
    public virtual void LoadRewardDataHandler (LoadRewardDataCommand command) {
        // The "as" cast passes null to the override when the sender type differs.
        this.LoadRewardData((command.Sender as ShowMultipleRewardViewModel));
    }
}
