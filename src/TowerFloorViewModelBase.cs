/*
 * Generated state for one tower floor: its Index, a MissionRewardViewModel reward, a UserInfo
 * friend, IsClear and IsSelect flags and a UserTowerStage, plus ReloadTowerFloor and SelectFloor
 * command signals. Bind creates every backing object, so the plain accessors, which forward to
 * each property's Value, throw NullReferenceException before Bind. FillCommands and FillProperties
 * register the objects Bind made under matching names. CastleTowerListViewModelBase holds these
 * floors in its Floors collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

// ReSharper disable once CheckNamespace
public class TowerFloorViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<int> _IndexProperty;
    
    private uFrame.MVVM.ViewModels.P<MissionRewardViewModel> _RewardProperty;
    
    private uFrame.MVVM.ViewModels.P<UserInfo> _FriendProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsClearProperty;
    
    private uFrame.MVVM.ViewModels.P<UserTowerStage> _StageProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsSelectProperty;
    
    private uFrame.MVVM.ViewModels.Signal<ReloadTowerFloorCommand> _ReloadTowerFloor;
    
    private uFrame.MVVM.ViewModels.Signal<SelectFloorCommand> _SelectFloor;
    
    public TowerFloorViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// IndexProperty and its siblings have public setters, so code can replace a backing object
    /// after Bind; the forwarding accessors below then use the replacement, while anything holding
    /// the old object keeps it.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<int> IndexProperty {
        get {
            return _IndexProperty;
        }
        set {
            _IndexProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MissionRewardViewModel> RewardProperty {
        get {
            return _RewardProperty;
        }
        set {
            _RewardProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UserInfo> FriendProperty {
        get {
            return _FriendProperty;
        }
        set {
            _FriendProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsClearProperty {
        get {
            return _IsClearProperty;
        }
        set {
            _IsClearProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UserTowerStage> StageProperty {
        get {
            return _StageProperty;
        }
        set {
            _StageProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsSelectProperty {
        get {
            return _IsSelectProperty;
        }
        set {
            _IsSelectProperty = value;
        }
    }
    
    /// <summary>
    /// Forwards to IndexProperty.Value with no range check; nothing here ties it to the floor's
    /// position in the list's Floors collection.
    /// </summary>
    public virtual int Index {
        get {
            return IndexProperty.Value;
        }
        set {
            IndexProperty.Value = value;
        }
    }
    
    public virtual MissionRewardViewModel Reward {
        get {
            return RewardProperty.Value;
        }
        set {
            RewardProperty.Value = value;
        }
    }
    
    public virtual UserInfo Friend {
        get {
            return FriendProperty.Value;
        }
        set {
            FriendProperty.Value = value;
        }
    }
    
    public virtual bool IsClear {
        get {
            return IsClearProperty.Value;
        }
        set {
            IsClearProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Separate from CastleTowerViewModelBase.Stage; setting one does not update the other in this
    /// code.
    /// </summary>
    public virtual UserTowerStage Stage {
        get {
            return StageProperty.Value;
        }
        set {
            StageProperty.Value = value;
        }
    }
    
    /// <summary>
    /// ExecuteSelectFloor sends its command without touching this flag, so this class never changes
    /// IsSelect itself.
    /// </summary>
    public virtual bool IsSelect {
        get {
            return IsSelectProperty.Value;
        }
        set {
            IsSelectProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ReloadTowerFloorCommand> ReloadTowerFloor {
        get {
            return _ReloadTowerFloor;
        }
        set {
            _ReloadTowerFloor = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<SelectFloorCommand> SelectFloor {
        get {
            return _SelectFloor;
        }
        set {
            _SelectFloor = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Signals first, then the six properties, each named after its accessor; all must exist
        // before FillCommands, FillProperties or any accessor is used.
        ReloadTowerFloor = new uFrame.MVVM.ViewModels.Signal<ReloadTowerFloorCommand>(this);
        SelectFloor = new uFrame.MVVM.ViewModels.Signal<SelectFloorCommand>(this);
        _IndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Index");
        _RewardProperty = new uFrame.MVVM.ViewModels.P<MissionRewardViewModel>(this, "Reward");
        _FriendProperty = new uFrame.MVVM.ViewModels.P<UserInfo>(this, "Friend");
        _IsClearProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsClear");
        _StageProperty = new uFrame.MVVM.ViewModels.P<UserTowerStage>(this, "Stage");
        _IsSelectProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsSelect");
    }
    
    public virtual void ExecuteReloadTowerFloor() {
        // Like the other view-model Execute methods, this sends a command with no Sender and no
        // argument.
        ReloadTowerFloor.OnNext(new ReloadTowerFloorCommand());
    }
    
    public virtual void ExecuteSelectFloor() {
        SelectFloor.OnNext(new SelectFloorCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // Both floor commands register typeof(void), matching their argument-less Execute methods.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadTowerFloor", ReloadTowerFloor) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SelectFloor", SelectFloor) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Only Reward, the one view-model-typed entry, passes true as the first flag; Index,
        // Friend, IsClear, Stage and IsSelect pass false for all four.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RewardProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_FriendProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsClearProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StageProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
    }
}
