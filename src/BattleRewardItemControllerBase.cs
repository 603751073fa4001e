/*
 * Base controller for a single battle reward item. It creates blank BattleRewardItemViewModel
 * instances and casts in Initialize, but InitializeBattleRewardItem binds no commands and has no
 * behavior of its own.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleRewardItemControllerBase : uFrame.MVVM.Controller {
    
    public BattleRewardItemControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBattleRewardItem(((BattleRewardItemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new BattleRewardItemViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleRewardItem(BattleRewardItemViewModel viewModel) {
    }
}
