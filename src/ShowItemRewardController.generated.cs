using System;using uFrame.MVVM;using uFrame.MVVM.ViewModels;using UnityEngine;

/// <summary>
/// Generated base for the single-item reward controller; its only command is LoadRewardData.
/// </summary>
public class ShowItemRewardControllerBase : uFrame.MVVM.Controller {
		
    public ShowItemRewardControllerBase() {
        
    }
    
    /// <summary> 
    /// Casts the viewModel parameter and calls InitializeShowItemReward()
    /// </summary>
    public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This is a direct cast, so a mismatched view model throws InvalidCastException.
        InitializeShowItemReward(((ShowItemRewardViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
        return new ShowItemRewardViewModel(string.Empty);
    }
    
    
    /// <summary> 
    /// Maps properties and commands to their handlers.
    /// </summary>
    public virtual void InitializeShowItemReward (ShowItemRewardViewModel viewModel) {
        // The command is bound after base initialization so the view model exists when the handler
        // attaches.
        viewModel.LoadRewardData.Action = this.LoadRewardDataHandler;
    }
    
    public virtual void LoadRewardData (ShowItemRewardViewModel viewModel) {
    }
    
    /// <summary> 
    /// Command Handler. Casts the events sender as ShowItemRewardViewModel, and
    /// calls LoadRewardData()
    /// </summary>
    public virtual void LoadRewardDataHandler (LoadRewardDataCommand command) {
        // The override receives null if the sender is not a ShowItemRewardViewModel.
        this.LoadRewardData((command.Sender as ShowItemRewardViewModel));
    }
}
