/*
 * uFrame view for ReplayBattleViewModel that mirrors its Replays collection into child views and
 * exposes two command senders. When _BindReplays is true, Bind hooks Replays through
 * ReplaysCreateView, ReplaysAdded and ReplaysRemoved. ExecuteLoadReplayBattle and
 * ExecuteCloseReplayBattle push commands whose Sender is the bound view model. ReplayBattleView
 * supplies the item prefab, destroys removed items, and calls ExecuteLoadReplayBattle after
 * binding and on later visibility.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using System;

public class ReplayBattleViewBase : ViewBase {
    [UFGroup("Replays"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_Replaysparent"), HideInInspector]
    protected Transform _ReplaysParent;
    [UFGroup("Replays"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_ReplaysviewFirst"), HideInInspector]
    protected bool _ReplaysViewFirst;
    [UFToggleGroup("Replays"), HideInInspector]
    public bool _BindReplays = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ReplayBattleViewModel);
        }
    }
    
    public ReplayBattleViewModel ReplayBattle {
        get {
            return (ReplayBattleViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Implementation of the Bindings.  This is called after the elements have been set on the view by the controller initialization.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindReplays) {
            this.BindToViewCollection(this.ReplayBattle.Replays, this.ReplaysCreateView, this.ReplaysAdded, this.ReplaysRemoved, this._ReplaysParent, this._ReplaysViewFirst);
        }
    }
    
    /// <summary>
    /// Without a prefab argument; ReplayBattleView overrides this to instantiate its
    /// replayBattleItem prefab instead.
    /// </summary>
    public virtual ViewBase ReplaysCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ReplaysAdded(ViewBase view) {
    }
    
    /// <summary>
    /// Empty here. ReplayBattleView overrides it to destroy the removed item's GameObject.
    /// </summary>
    public virtual void ReplaysRemoved(ViewBase view) {
    }

    /// <summary>
    /// This method will execute the LoadReplayBattleCommand.
    /// </summary>
    public virtual void ExecuteLoadReplayBattle() {
        // Each call sends a new command object. ReplayBattle must be non-null, so call this only
        // after a view model is bound.
        this.ReplayBattle.LoadReplayBattle.OnNext(new LoadReplayBattleCommand(){Sender = this.ReplayBattle});
    }

    /// <summary>
    /// This method will execute the CloseReplayBattleCommand.
    /// </summary>
    public virtual void ExecuteCloseReplayBattle() {
        this.ReplayBattle.CloseReplayBattle.OnNext(new CloseReplayBattleCommand(){Sender = this.ReplayBattle});
    }
}
