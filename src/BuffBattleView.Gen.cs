/*
 * Drives the view of a single battle buff. InitializeViewModel copies the inspector values for
 * buff type, effect id and position into a BuffBattleViewModel. Bind then sends RemoveBuffBattle
 * commands and Position changes to two empty overridable handlers, each gated by its own flag.
 * ExecuteRemoveBuffBattle is the only method that sends a command back into the model.
 */
using UnityEngine;
using System;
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

public class BuffBattleViewBase : ViewBase {
    
    /// <summary>
    /// These three values are copied into the view model by InitializeViewModel before Bind runs.
    /// EffectId is a long and is copied as is.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public BuffType _BuffType;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public long _EffectId;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public Vector3 _Position;
    
    /// <summary>
    /// Forwarded unchanged as the third argument of BindProperty for Position.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_PositiononlyWhenChanged")]
    [UFGroup("Position")]
    protected bool _PositionOnlyWhenChanged;
    
    [HideInInspector]
    [UFToggleGroup("RemoveBuffBattle")]
    public bool _BindRemoveBuffBattle = true;
    
    [UFToggleGroup("Position")]
    [HideInInspector]
    public bool _BindPosition = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BuffBattleViewModel);
        }
    }
    
    public BuffBattleViewModel BuffBattle {
        get {
            return ((BuffBattleViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((BuffBattleViewModel)(model));
        vm.BuffType = _BuffType;
        vm.EffectId = _EffectId;
        vm.Position = _Position;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindRemoveBuffBattle) {
            this.BindCommandExecuted<RemoveBuffBattleCommand>(this.BuffBattle.RemoveBuffBattle, RemoveBuffBattleExecuted);
        }
        if (_BindPosition) {
            // Each new Position value from the model goes to PositionChanged, where a subclass can
            // move the view.
            this.BindProperty<Vector3>(this.BuffBattle.PositionProperty, PositionChanged, _PositionOnlyWhenChanged);
        }
    }
    
    #region View Methods
    
    /// <summary>
    /// Empty by default. It runs for each RemoveBuffBattle command, including one sent by
    /// ExecuteRemoveBuffBattle.
    /// </summary>
    public virtual void RemoveBuffBattleExecuted(RemoveBuffBattleCommand command) {
    }

    public virtual void PositionChanged(Vector3 arg1) {
    }
    #endregion

    /// <summary>
    /// Builds a RemoveBuffBattleCommand with Sender set to this buff's model and pushes it with
    /// OnNext.
    /// </summary>
    public virtual void ExecuteRemoveBuffBattle() {
        this.BuffBattle.RemoveBuffBattle.OnNext(new RemoveBuffBattleCommand() {
            Sender = this.BuffBattle ,
        });
    }
}
