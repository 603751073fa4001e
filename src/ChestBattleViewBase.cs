/*
 * Base view that ties a ChestBattleViewModel to Unity. In InitializeViewModel,
 * inspector-serialized positions seed the view model. Bind then subscribes the overridable
 * handlers to the model's click command and its PositionView property, each unless its _Bind flag
 * is off. ExecuteOnClickChestBattle pushes a click command into the model, and subclasses override
 * the empty handlers to react.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class ChestBattleViewBase : ViewBase {
    /// <summary>
    /// Copied into the view model's PositionModel when the model is initialized; it is not applied
    /// again afterwards.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public Vector3 _PositionModel;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public Vector3 _PositionView;
    
    /// <summary>
    /// Passed to BindProperty as the only-when-changed flag for PositionView. FormerlySerializedAs
    /// lets values saved under the older lowercase field name still load.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PositionViewonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("PositionView")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _PositionViewOnlyWhenChanged;

    /// <summary>
    /// When false, Bind leaves the click command unsubscribed, so OnClickChestBattleExecuted never
    /// runs from it.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("OnClickChestBattle")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public bool _BindOnClickChestBattle = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("PositionView")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public bool _BindPositionView = true;

    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(ChestBattleViewModel);
        }
    }

    public ChestBattleViewModel ChestBattle { 
        get {
            // Reads ViewModelObject through a direct cast, so it relies on the attached model
            // matching ViewModelType.
            return ((ChestBattleViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        ChestBattleViewModel ctx = ((ChestBattleViewModel)(model));
        // Seeds the model from the serialized fields, after base initialization has run.
        ctx.PositionModel = this._PositionModel;
        ctx.PositionView = this._PositionView;
    }

    public override void Bind() {
        base.Bind();
        if (this._BindOnClickChestBattle) {
            ViewBindings.BindCommandExecuted(this, this.ChestBattle.OnClickChestBattle, this.OnClickChestBattleExecuted);
        }
        if (this._BindPositionView) {
            ViewBindings.BindProperty(this, this.ChestBattle.PositionViewProperty, this.PositionViewChanged, this._PositionViewOnlyWhenChanged);
        }
    }

    public virtual void OnClickChestBattleExecuted(OnClickChestBattleCommand command) {
    }

    public virtual void PositionViewChanged(Vector3 arg1) {
    }

    #region Execute Commands
    public virtual void ExecuteOnClickChestBattle() {
        // Pushes the command through the model's command stream, which reaches
        // OnClickChestBattleExecuted while that binding is on.
        this.ChestBattle.OnClickChestBattle.OnNext(new OnClickChestBattleCommand() {
                    Sender = this.ChestBattle});
    }
    #endregion
}
