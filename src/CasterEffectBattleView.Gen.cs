/*
 * Subclasses EffectBattleView to add a typed EffectBattle accessor. Initialization and binding are
 * left entirely to the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using UnityEngine.Serialization;

public class CasterEffectBattleViewBase : EffectBattleView {
    
    /// <summary>
    /// Casts ViewModelObject and throws InvalidCastException when the bound model is not an
    /// EffectBattleViewModel.
    /// </summary>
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
