/*
 * Base controller for a battle effect view. It only creates blank EffectBattleViewModel instances
 * and casts in Initialize, and InitializeEffectBattle binds no commands.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class EffectBattleControllerBase : uFrame.MVVM.Controller {
    
    public EffectBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeEffectBattle(((EffectBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new EffectBattleViewModel(string.Empty);
    }
    
    public virtual void InitializeEffectBattle(EffectBattleViewModel viewModel) {
    }
}
