/*
 * View model base exposing a single reactive MasterReward property and no commands. Bind creates
 * the property under the name Reward, and FillProperties lists it. Before Bind, reading or writing
 * Reward throws because the backing property is still null.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;

public class RewardPackageChildViewModelBase : ViewModel {
    
    private P<MasterReward> _RewardProperty;

    public RewardPackageChildViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<MasterReward> RewardProperty {
        get {
            return _RewardProperty;
        }
        set {
            _RewardProperty = value;
        }
    }
    
    public virtual MasterReward Reward {
        get {
            return RewardProperty.Value;
        }
        set {
            RewardProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        _RewardProperty = new P<MasterReward>(this, "Reward");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        // There are no commands, so only the base list is filled.
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RewardProperty, false, false, false, false));
    }
}
