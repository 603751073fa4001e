/*
 * Generated state for the tower screen: the current stage, two HeroAnimationViewModel slots named
 * Enemy and Hero, and four parameterless command signals. Bind creates every backing object. The
 * plain Stage, Enemy and Hero accessors go through StageProperty, EnemyProperty and HeroProperty
 * .Value, so they throw NullReferenceException if used before Bind. FillCommands and
 * FillProperties register the instances Bind created under their string names.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

// ReSharper disable once CheckNamespace
public class CastleTowerViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<UserTowerStage> _StageProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> _EnemyProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> _HeroProperty;
    
    private uFrame.MVVM.ViewModels.Signal<CompleteAllStageCommand> _CompleteAllStage;
    
    private uFrame.MVVM.ViewModels.Signal<ReloadTowerCommand> _ReloadTower;
    
    private uFrame.MVVM.ViewModels.Signal<ShowTowerDetailCommand> _ShowTowerDetail;
    
    private uFrame.MVVM.ViewModels.Signal<ShowTowerRewardsCommand> _ShowTowerRewards;
    
    public CastleTowerViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// StageProperty and the other backing accessors have public setters, so outside code can swap
    /// an object after Bind; Stage then reads and writes the replacement.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<UserTowerStage> StageProperty {
        get {
            return _StageProperty;
        }
        set {
            _StageProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> EnemyProperty {
        get {
            return _EnemyProperty;
        }
        set {
            _EnemyProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> HeroProperty {
        get {
            return _HeroProperty;
        }
        set {
            _HeroProperty = value;
        }
    }
    
    public virtual UserTowerStage Stage {
        get {
            return StageProperty.Value;
        }
        set {
            StageProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Enemy holds the same type as Hero, so the compiler cannot catch an assignment to the wrong
    /// slot.
    /// </summary>
    public virtual HeroAnimationViewModel Enemy {
        get {
            return EnemyProperty.Value;
        }
        set {
            EnemyProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel Hero {
        get {
            return HeroProperty.Value;
        }
        set {
            HeroProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<CompleteAllStageCommand> CompleteAllStage {
        get {
            return _CompleteAllStage;
        }
        set {
            _CompleteAllStage = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ReloadTowerCommand> ReloadTower {
        get {
            return _ReloadTower;
        }
        set {
            _ReloadTower = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ShowTowerDetailCommand> ShowTowerDetail {
        get {
            return _ShowTowerDetail;
        }
        set {
            _ShowTowerDetail = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ShowTowerRewardsCommand> ShowTowerRewards {
        get {
            return _ShowTowerRewards;
        }
        set {
            _ShowTowerRewards = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Signals and properties are both created here, and both must exist before FillCommands
        // and FillProperties read them.
        CompleteAllStage = new uFrame.MVVM.ViewModels.Signal<CompleteAllStageCommand>(this);
        ReloadTower = new uFrame.MVVM.ViewModels.Signal<ReloadTowerCommand>(this);
        ShowTowerDetail = new uFrame.MVVM.ViewModels.Signal<ShowTowerDetailCommand>(this);
        ShowTowerRewards = new uFrame.MVVM.ViewModels.Signal<ShowTowerRewardsCommand>(this);
        // Each name string matches its public accessor name; keep them in step when renaming,
        // since only the string reaches the constructor.
        _StageProperty = new uFrame.MVVM.ViewModels.P<UserTowerStage>(this, "Stage");
        _EnemyProperty = new uFrame.MVVM.ViewModels.P<HeroAnimationViewModel>(this, "Enemy");
        _HeroProperty = new uFrame.MVVM.ViewModels.P<HeroAnimationViewModel>(this, "Hero");
    }
    
    public virtual void ExecuteCompleteAllStage() {
        // Each Execute method below sends a new command with no Sender set.
        CompleteAllStage.OnNext(new CompleteAllStageCommand());
    }
    
    public virtual void ExecuteReloadTower() {
        ReloadTower.OnNext(new ReloadTowerCommand());
    }
    
    public virtual void ExecuteShowTowerDetail() {
        ShowTowerDetail.OnNext(new ShowTowerDetailCommand());
    }
    
    public virtual void ExecuteShowTowerRewards() {
        ShowTowerRewards.OnNext(new ShowTowerRewardsCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // All four commands register ParameterType typeof(void), matching their Execute methods,
        // none of which takes an argument.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("CompleteAllStage", CompleteAllStage) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadTower", ReloadTower) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowTowerDetail", ShowTowerDetail) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ShowTowerRewards", ShowTowerRewards) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Stage passes false as the first flag, while the HeroAnimationViewModel-typed Enemy and
        // Hero pass true.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StageProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_EnemyProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroProperty, true, false, false, false));
    }
}
