/*
 * Routes a CastleTowerDetailViewModel's two commands, ReloadTowerDetail and PrapareToTowerBattle,
 * to virtual methods of the same names. Each handler recovers the view model from the command's
 * Sender. Both target methods are empty here, so any behaviour comes from overrides.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CastleTowerDetailControllerBase : uFrame.MVVM.Controller {

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        InitializeCastleTowerDetail(((CastleTowerDetailViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new CastleTowerDetailViewModel(string.Empty);
    }
    
    public virtual void InitializeCastleTowerDetail(CastleTowerDetailViewModel viewModel) {
        // Assigning Action replaces whatever was set before. An override of this method that skips
        // the base call leaves these two commands without this controller's handlers.
        viewModel.ReloadTowerDetail.Action = ReloadTowerDetailHandler;
        viewModel.PrapareToTowerBattle.Action = PrapareToTowerBattleHandler;
    }

    
    public virtual void ReloadTowerDetail(CastleTowerDetailViewModel viewModel) {
    }
    
    public virtual void PrapareToTowerBattle(CastleTowerDetailViewModel viewModel) {
    }
    
    public virtual void ReloadTowerDetailHandler(ReloadTowerDetailCommand command) {
        ReloadTowerDetail(command.Sender as CastleTowerDetailViewModel);
    }
    
    public virtual void PrapareToTowerBattleHandler(PrapareToTowerBattleCommand command) {
        PrapareToTowerBattle(command.Sender as CastleTowerDetailViewModel);
    }
}
