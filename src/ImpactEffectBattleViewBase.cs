/*
 * An effect battle view whose getter casts its view model to EffectBattleViewModel; a view model
 * of another type throws.
 */
using uFrame.MVVM.ViewModels;

public class ImpactEffectBattleViewBase : EffectBattleView {
    
    public EffectBattleViewModel EffectBattle {
        get {
            return ((EffectBattleViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
