/*
 * Base controller for the battle reward screen. It extends BattleEndStatusController, so the
 * inherited Initialize first casts the view model to BattleEndStatusViewModel and binds the
 * battle-end commands. InitializeBattleReward adds nothing.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleRewardControllerBase : BattleEndStatusController {
    
    public BattleRewardControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBattleReward(((BattleRewardViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new BattleRewardViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleReward(BattleRewardViewModel viewModel) {
    }
}
