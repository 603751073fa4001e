/*
 * Base view for a battle effect. On initialization, the serialized PositionView, Type and EffectId
 * seed the EffectBattleViewModel. Bind then subscribes PositionViewChanged to the model's
 * PositionView property unless _BindPositionView is off. The PositionView binding is the only one
 * this view makes.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class EffectBattleViewBase : ViewBase {
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public Vector3 _PositionView;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public EffectBattleEnum _Type;

    /// <summary>
    /// Copied into the model's EffectId when the view model is initialized.
    /// </summary>
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    public long _EffectId;

    /// <summary>
    /// Only-when-changed flag passed to the PositionView binding; data saved under the older
    /// lowercase name still loads into it.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PositionViewonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("PositionView")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _PositionViewOnlyWhenChanged;

    /// <summary>
    /// Turning this off leaves PositionViewChanged unsubscribed, so position updates from the model
    /// are ignored.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("PositionView")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public bool _BindPositionView = true;

    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(EffectBattleViewModel);
        }
    }

    public EffectBattleViewModel EffectBattle { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((EffectBattleViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // All three serialized values are written to the model after base initialization.
        EffectBattleViewModel ctx = ((EffectBattleViewModel)(model));
        ctx.PositionView = this._PositionView;
        ctx.Type = this._Type;
        ctx.EffectId = this._EffectId;
    }

    public override void Bind() {
        base.Bind();
        if (this._BindPositionView) {
            ViewBindings.BindProperty(this, this.EffectBattle.PositionViewProperty, this.PositionViewChanged, this._PositionViewOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hook; subclasses override it to apply the pushed position.
    /// </summary>
    public virtual void PositionViewChanged(Vector3 arg1) {
    }
}
