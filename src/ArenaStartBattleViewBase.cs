/*
 * Base view for the arena battle-start screen that wires an ArenaStartBattleViewModel's commands
 * and hero animation collection to overridable hooks. Bind subscribes the Close, Show and Play
 * command handlers and mirrors the HeroAnimations collection as child views, each gated by a
 * _BindX switch. The Execute methods go the other way: each builds a command, sets its Sender to
 * the bound view model and pushes it into the matching command stream with OnNext. All hooks are
 * empty virtuals except HeroAnimationsCreateView, which instantiates a view for an item.
 */
using System;
using UnityEngine.Serialization;
using UnityEngine;
using uFrame.MVVM.Attributes;
using UniRx;

public class ArenaStartBattleViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Transform passed to the collection binding as the parent for hero animation views.
    /// FormerlySerializedAs keeps data saved under the older lowercase name.
    /// </summary>
    [UnityEngine.SerializeField]
    [HideInInspector]
    [UFGroup("HeroAnimations")]
    [FormerlySerializedAs("_HeroAnimationsparent")]
    protected Transform _HeroAnimationsParent;
    
    /// <summary>
    /// Forwarded to BindToViewCollection as its final argument, alongside the parent transform.
    /// </summary>
    [UnityEngine.SerializeField]
    [FormerlySerializedAs("_HeroAnimationsviewFirst")]
    [HideInInspector]
    [UFGroup("HeroAnimations")]
    protected bool _HeroAnimationsViewFirst;
    
    /// <summary>
    /// Each switch defaults to true. Turning one off skips its subscription in Bind, so the binding
    /// never calls the matching Executed or collection hooks.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("CloseArenaStartBattle")]
    public bool _BindCloseArenaStartBattle = true;
    
    [UFToggleGroup("HeroAnimations")]
    [HideInInspector]
    public bool _BindHeroAnimations = true;
    
    [UFToggleGroup("ShowArenaStartBattle")]
    [HideInInspector]
    public bool _BindShowArenaStartBattle = true;
    
    [UFToggleGroup("PlayArenaStartBattle")]
    [HideInInspector]
    public bool _BindPlayArenaStartBattle = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ArenaStartBattleViewModel);
        }
    }
    
    /// <summary>
    /// Cast of ViewModelObject used by Bind and by every Execute method. A mismatched view model
    /// type throws InvalidCastException.
    /// </summary>
    public ArenaStartBattleViewModel ArenaStartBattle {
        get {
            return ((ArenaStartBattleViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// This view has no serialized view-model values to copy, so only the base setup runs.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if (this._BindCloseArenaStartBattle) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<CloseArenaStartBattleCommand>(this, ArenaStartBattle.CloseArenaStartBattle, CloseArenaStartBattleExecuted);
        }
        if (this._BindHeroAnimations) {
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HeroAnimationViewModel>(this, ArenaStartBattle.HeroAnimations, HeroAnimationsCreateView, HeroAnimationsAdded, HeroAnimationsRemoved, this._HeroAnimationsParent, this._HeroAnimationsViewFirst);
        }
        if (this._BindShowArenaStartBattle) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowArenaStartBattleCommand>(this, ArenaStartBattle.ShowArenaStartBattle, ShowArenaStartBattleExecuted);
        }
        if (this._BindPlayArenaStartBattle) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<PlayArenaStartBattleCommand>(this, ArenaStartBattle.PlayArenaStartBattle, PlayArenaStartBattleExecuted);
        }
    }
    
    public virtual void CloseArenaStartBattleExecuted(CloseArenaStartBattleCommand command) {
    }
    
    /// <summary>
    /// Factory called by the collection binding with a hero animation view model. Override it to
    /// build the view differently.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase HeroAnimationsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// The add and remove callbacks receive the view tied to a collection item. Both are empty
    /// here.
    /// </summary>
    public virtual void HeroAnimationsAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void HeroAnimationsRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void ShowArenaStartBattleExecuted(ShowArenaStartBattleCommand command) {
    }
    
    public virtual void PlayArenaStartBattleExecuted(PlayArenaStartBattleCommand command) {
    }
    
    /// <summary>
    /// Sender is set to the current view model so command handlers can tell where the command came
    /// from. ArenaStartBattle must be non-null here, or the access throws.
    /// </summary>
    public virtual void ExecuteCloseArenaStartBattle() {
        ArenaStartBattle.CloseArenaStartBattle.OnNext(new CloseArenaStartBattleCommand() {
            Sender = ArenaStartBattle,
        });
    }
    
    /// <summary>
    /// Publishes a LoadHerosCommand. Bind adds no Executed hook for LoadHeros, so this view does
    /// not react to the command itself.
    /// </summary>
    public virtual void ExecuteLoadHeros() {
        ArenaStartBattle.LoadHeros.OnNext(new LoadHerosCommand() {
            Sender = ArenaStartBattle,
        });
    }
    
    public virtual void ExecutePlayArenaStartBattle() {
        ArenaStartBattle.PlayArenaStartBattle.OnNext(new PlayArenaStartBattleCommand() {
            Sender = ArenaStartBattle,
        });
    }
    
    public virtual void ExecuteShowArenaStartBattle() {
        ArenaStartBattle.ShowArenaStartBattle.OnNext(new ShowArenaStartBattleCommand() {
            Sender = ArenaStartBattle,
        });
    }
}
