/*
 * Connects a CastleTowerViewModel's four commands to overridable controller methods. Initialize
 * casts the incoming view model and sets each command's Action to a handler. When a command fires,
 * its handler takes the view model from the command's Sender and calls the matching method. Those
 * methods do nothing here until a subclass overrides them.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CastleTowerControllerBase : uFrame.MVVM.Controller {

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        // Base initialization runs first. The direct cast on the next line throws
        // InvalidCastException if a view model of another type is passed in.
        base.Initialize(viewModel);
        InitializeCastleTower(((CastleTowerViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new CastleTowerViewModel(string.Empty);
    }
    
    public virtual void InitializeCastleTower(CastleTowerViewModel viewModel) {
        viewModel.CompleteAllStage.Action = CompleteAllStageHandler;
        viewModel.ReloadTower.Action = ReloadTowerHandler;
        viewModel.ShowTowerDetail.Action = ShowTowerDetailHandler;
        viewModel.ShowTowerRewards.Action = ShowTowerRewardsHandler;
    }

    
    public virtual void CompleteAllStage(CastleTowerViewModel viewModel) {
    }
    
    public virtual void ReloadTower(CastleTowerViewModel viewModel) {
    }
    
    public virtual void ShowTowerDetail(CastleTowerViewModel viewModel) {
    }
    
    public virtual void ShowTowerRewards(CastleTowerViewModel viewModel) {
    }
    
    public virtual void CompleteAllStageHandler(CompleteAllStageCommand command) {
        // Sender is converted with as, so a sender of another type reaches CompleteAllStage as
        // null rather than throwing.
        CompleteAllStage(command.Sender as CastleTowerViewModel);
    }
    
    public virtual void ReloadTowerHandler(ReloadTowerCommand command) {
        ReloadTower(command.Sender as CastleTowerViewModel);
    }
    
    public virtual void ShowTowerDetailHandler(ShowTowerDetailCommand command) {
        ShowTowerDetail(command.Sender as CastleTowerViewModel);
    }
    
    public virtual void ShowTowerRewardsHandler(ShowTowerRewardsCommand command) {
        ShowTowerRewards(command.Sender as CastleTowerViewModel);
    }
}
