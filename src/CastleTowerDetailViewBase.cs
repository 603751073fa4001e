/*
 * Generated view base that links a CastleTowerDetailViewModel to Unity scene objects.
 * InitializeViewModel seeds the view model's Stage from the serialized _Stage field. Bind then
 * wires each binding whose toggle is on: the Enemies and Rewards collections each spawn child
 * views through their CreateView hooks under their parent transforms, the two commands report to
 * their Executed hooks, and StageProperty reports to StageChanged. Each hook is an empty or
 * default virtual method that a subclass overrides to add behaviour. The Execute methods push
 * commands back into the view model with the view model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

// ReSharper disable once CheckNamespace
public class CastleTowerDetailViewBase : uFrame.MVVM.Views.ViewBase {
    
    #region Members
    
    /// <summary>
    /// The Member of this View
    /// </summary>
    [HideInInspector()]
    [SerializeField()]
    [UFGroup("View Model Properties")]
    public UserTowerStage _Stage;
    
    /// <summary>
    /// The Member of this View
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Enemiesparent")]
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("Enemies")]
    protected UnityEngine.Transform _EnemiesParent;
    
    /// <summary>
    /// The Member of this View
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EnemiesviewFirst")]
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("Enemies")]
    protected bool _EnemiesViewFirst = false;
    
    /// <summary>
    /// The Member of this View
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Rewardsparent")]
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("Rewards")]
    protected UnityEngine.Transform _RewardsParent;
    
    /// <summary>
    /// The Member of this View
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RewardsviewFirst")]
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("Rewards")]
    protected bool _RewardsViewFirst = false;
    
    /// <summary>
    /// The Member of this View
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StageonlyWhenChanged")]
    [SerializeField()]
    [HideInInspector()]
    [UFGroup("Stage")]
    protected bool _StageOnlyWhenChanged = false;
    
    #endregion
    
    #region Toggle Bindings
    
    /// <summary>
    /// Toggles Binding Enemies
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("Enemies")]
    public bool _BindEnemies = true;
    
    /// <summary>
    /// Toggles Binding PrapareToTowerBattle
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("PrapareToTowerBattle")]
    public bool _BindPrapareToTowerBattle = true;
    
    /// <summary>
    /// Toggles Binding Rewards
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("Rewards")]
    public bool _BindRewards = true;
    
    /// <summary>
    /// Toggles Binding ReloadTowerDetail
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("ReloadTowerDetail")]
    public bool _BindReloadTowerDetail = true;
    
    /// <summary>
    /// Toggles Binding Stage
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("Stage")]
    public bool _BindStage = true;
    
    #endregion
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Names the view model type this view expects; Bind and the CastleTowerDetail accessor both
    /// cast the bound object to this type.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(CastleTowerDetailViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject on every access, so binding a view model of another type makes this
    /// throw InvalidCastException.
    /// </summary>
    public CastleTowerDetailViewModel CastleTowerDetail {
        get {
            return ((CastleTowerDetailViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((CastleTowerDetailViewModel)(model));
        // Writes the inspector-set _Stage into the view model, so a Stage configured in the scene
        // replaces whatever the view model held; a null _Stage is written through as null.
        vm.Stage = this._Stage;
    }
    
    public override void Bind() {
        // Base binding runs first. Each block below then checks its toggle, and a false toggle
        // leaves that member unobserved, so the matching hook below is never called from this
        // view.
        base.Bind();
        if ((this._BindEnemies == true)) {
            // Each Enemies item gets a child view from EnemiesCreateView, parented under
            // _EnemiesParent; EnemiesAdded and EnemiesRemoved receive that view, and
            // _EnemiesViewFirst is passed through unchanged.
            ViewBindings.BindToViewCollection<EnemyIconViewModel>(this, this.CastleTowerDetail.Enemies, EnemiesCreateView, EnemiesAdded, EnemiesRemoved, this._EnemiesParent, _EnemiesViewFirst);
        }
        if ((this._BindPrapareToTowerBattle == true)) {
            ViewBindings.BindCommandExecuted<PrapareToTowerBattleCommand>(this, this.CastleTowerDetail.PrapareToTowerBattle, PrapareToTowerBattleExecuted);
        }
        if ((this._BindRewards == true)) {
            ViewBindings.BindToViewCollection<MissionRewardViewModel>(this, this.CastleTowerDetail.Rewards, RewardsCreateView, RewardsAdded, RewardsRemoved, this._RewardsParent, _RewardsViewFirst);
        }
        if ((this._BindReloadTowerDetail == true)) {
            ViewBindings.BindCommandExecuted<ReloadTowerDetailCommand>(this, this.CastleTowerDetail.ReloadTowerDetail, ReloadTowerDetailExecuted);
        }
        if ((this._BindStage == true)) {
            // _StageOnlyWhenChanged, false by default, is passed straight through as the binding's
            // last argument for StageChanged.
            ViewBindings.BindProperty(this, this.CastleTowerDetail.StageProperty, StageChanged, this._StageOnlyWhenChanged);
        }
    }
    
    public virtual uFrame.MVVM.Views.ViewBase EnemiesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        // The default builds a view for the item's view model; override to choose how each enemy
        // entry is made.
        return this.InstantiateView(viewModel);
    }
    
    public virtual void EnemiesAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void EnemiesRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void PrapareToTowerBattleExecuted(PrapareToTowerBattleCommand command) {
    }
    
    public virtual uFrame.MVVM.Views.ViewBase RewardsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        // Same default as EnemiesCreateView, applied to each reward item.
        return this.InstantiateView(viewModel);
    }
    
    public virtual void RewardsAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void RewardsRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void ReloadTowerDetailExecuted(ReloadTowerDetailCommand command) {
    }
    
    /// <summary>
    /// Receives the new Stage value; the base does nothing with it.
    /// </summary>
    public virtual void StageChanged(UserTowerStage arg1) {
    }
    
    public virtual void ExecuteReloadTowerDetail() {
        // Builds a fresh command on each call with Sender set to the bound view model and pushes
        // it through the ReloadTowerDetail signal; it dereferences CastleTowerDetail, so it needs
        // a bound view model.
        CastleTowerDetail.ReloadTowerDetail.OnNext(new ReloadTowerDetailCommand() {
                    Sender = this.CastleTowerDetail});
    }
    
    public virtual void ExecutePrapareToTowerBattle() {
        // Same pattern as ExecuteReloadTowerDetail, for the PrapareToTowerBattle signal.
        CastleTowerDetail.PrapareToTowerBattle.OnNext(new PrapareToTowerBattleCommand() {
                    Sender = this.CastleTowerDetail});
    }
}
