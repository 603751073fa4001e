/*
 * uFrame view for ReplayBattleItemViewModel. InitializeViewModel copies the four serialized
 * strings into the view model. Bind then, per _Bind* toggle, routes Result, Username1 and
 * Username2 changes to their *Changed hooks, and mirrors the HeroesIcon and HeroesEnemyIcon
 * collections into child views through the matching CreateView, Added and Removed hooks.
 * ReplayBattleItemView fills the text hooks and makes HeroesIconCreateView use its prefab.
 * ExecuteGoToBattleReplay sends the item's command.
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

public class ReplayBattleItemViewBase : ViewBase {
    [UFGroup("View Model Properties"), SerializeField, HideInInspector]
    public string _Result;
    [UFGroup("View Model Properties"), SerializeField, HideInInspector]
    public string _Username1;
    [UFGroup("View Model Properties"), SerializeField, HideInInspector]
    public string _Username2;
    /// <summary>
    /// _ReplayBattleId is copied into the view model but, unlike the other strings, has no binding
    /// here.
    /// </summary>
    [UFGroup("View Model Properties"), SerializeField, HideInInspector]
    public string _ReplayBattleId;
    [UFGroup("Result"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_ResultonlyWhenChanged"), HideInInspector]
    protected bool _ResultOnlyWhenChanged;
    [UFGroup("Username1"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_Username1onlyWhenChanged"), HideInInspector]
    protected bool _Username1OnlyWhenChanged;
    [UFGroup("Username2"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_Username2onlyWhenChanged"), HideInInspector]
    protected bool _Username2OnlyWhenChanged;
    /// <summary>
    /// The ally and enemy icon lists each get their own parent transform and viewFirst flag.
    /// </summary>
    [UFGroup("HeroesIcon"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_HeroesIconparent"), HideInInspector]
    protected Transform _HeroesIconParent;
    [UFGroup("HeroesIcon"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_HeroesIconviewFirst"), HideInInspector]
    protected bool _HeroesIconViewFirst;
    [UFGroup("HeroesEnemyIcon"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_HeroesEnemyIconparent"), HideInInspector]
    protected Transform _HeroesEnemyIconParent;
    [UFGroup("HeroesEnemyIcon"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_HeroesEnemyIconviewFirst"), HideInInspector]
    protected bool _HeroesEnemyIconViewFirst;
    /// <summary>
    /// When a _Bind* toggle is false, Bind skips that binding, so the matching hook is not wired
    /// from here.
    /// </summary>
    [UFToggleGroup("Result"), HideInInspector]
    public bool _BindResult = true;
    [UFToggleGroup("Username1"), HideInInspector]
    public bool _BindUsername1 = true;
    [UFToggleGroup("Username2"), HideInInspector]
    public bool _BindUsername2 = true;
    [UFToggleGroup("HeroesIcon"), HideInInspector]
    public bool _BindHeroesIcon = true;
    [UFToggleGroup("HeroesEnemyIcon"), HideInInspector]
    public bool _BindHeroesEnemyIcon = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ReplayBattleItemViewModel);
        }
    }
    
    public ReplayBattleItemViewModel ReplayBattleItem {
        get {
            return (ReplayBattleItemViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((ReplayBattleItemViewModel)(model));
        // The serialized inspector values overwrite whatever the view model held after the base
        // initialization.
        vm.Result = this._Result;
        vm.Username1 = this._Username1;
        vm.Username2 = this._Username2;
        vm.ReplayBattleId = this._ReplayBattleId;
    }

    /// <summary>
    /// Implementation of the Bindings.  This is called after the elements have been set on the view by the controller initialization.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindResult) {
            this.BindProperty(this.ReplayBattleItem.ResultProperty, this.ResultChanged, this._ResultOnlyWhenChanged);
        }
        if (this._BindUsername1) {
            this.BindProperty(this.ReplayBattleItem.Username1Property, this.Username1Changed, this._Username1OnlyWhenChanged);
        }
        if (this._BindUsername2) {
            this.BindProperty(this.ReplayBattleItem.Username2Property, this.Username2Changed, this._Username2OnlyWhenChanged);
        }
        if (this._BindHeroesIcon) {
            // Each collection binding passes the item factory, the add and remove callbacks, the
            // parent transform and the viewFirst flag.
            this.BindToViewCollection(this.ReplayBattleItem.HeroesIcon, this.HeroesIconCreateView, this.HeroesIconAdded, this.HeroesIconRemoved, this._HeroesIconParent, this._HeroesIconViewFirst);
        }
        if (this._BindHeroesEnemyIcon) {
            this.BindToViewCollection(this.ReplayBattleItem.HeroesEnemyIcon, this.HeroesEnemyIconCreateView, this.HeroesEnemyIconAdded, this.HeroesEnemyIconRemoved, this._HeroesEnemyIconParent, this._HeroesEnemyIconViewFirst);
        }
    }
    
    /// <summary>
    /// Called with the new Result value; the base ignores it.
    /// </summary>
    public virtual void ResultChanged(string arg1) {
    }
    
    public virtual void Username1Changed(string arg1) {
    }
    
    public virtual void Username2Changed(string arg1) {
    }
    
    /// <summary>
    /// The default factory instantiates a view for the item's view model without a prefab argument.
    /// ReplayBattleItemView overrides this one with HeroIconReplayPrefab but keeps the default for
    /// enemy icons.
    /// </summary>
    public virtual ViewBase HeroesIconCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HeroesIconAdded(ViewBase view) {
    }
    
    public virtual void HeroesIconRemoved(ViewBase view) {
    }
    
    public virtual ViewBase HeroesEnemyIconCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HeroesEnemyIconAdded(ViewBase view) {
    }
    
    public virtual void HeroesEnemyIconRemoved(ViewBase view) {
    }

    /// <summary>
    /// This method will execute the GoToBattleReplayCommand.
    /// </summary>
    public virtual void ExecuteGoToBattleReplay() {
        // Pushes a new command whose Sender is this view model, so handlers can recover the item
        // from command.Sender. It throws if no view model is bound.
        this.ReplayBattleItem.GoToBattleReplay.OnNext(new GoToBattleReplayCommand(){Sender = this.ReplayBattleItem});
    }
}
