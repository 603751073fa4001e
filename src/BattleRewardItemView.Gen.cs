/*
 * Binds one reward entry: an inspector RecieveReward value seeds the BattleRewardItemViewModel's
 * Reward. When _BindReward is true, Bind forwards every later change of Reward to RewardChanged,
 * which is empty and meant to be overridden. The type name RecieveReward is used exactly as
 * declared.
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

public class BattleRewardItemViewBase : ViewBase {
    
    /// <summary>
    /// The starting reward, copied into the model by InitializeViewModel before any binding exists.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public RecieveReward _Reward;
    
    /// <summary>
    /// Passed unchanged as the third argument of BindProperty for Reward. FormerlySerializedAs
    /// keeps inspector values saved under the older name.
    /// </summary>
    [UFGroup("Reward")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_RewardonlyWhenChanged")]
    protected bool _RewardOnlyWhenChanged;
    
    [HideInInspector]
    [UFToggleGroup("Reward")]
    public bool _BindReward = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BattleRewardItemViewModel);
        }
    }
    
    public BattleRewardItemViewModel BattleRewardItem {
        get {
            return ((BattleRewardItemViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((BattleRewardItemViewModel)(model));
        vm.Reward = _Reward;
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindReward) {
            // Sends each Reward value from the model to RewardChanged.
            this.BindProperty<RecieveReward>(BattleRewardItem.RewardProperty, RewardChanged, _RewardOnlyWhenChanged);
        }
    }
    
    #region View Methods
    
    /// <summary>
    /// Empty by default. A subclass fills in the entry's visuals from the RecieveReward it
    /// receives.
    /// </summary>
    public virtual void RewardChanged(RecieveReward arg1) {
    }
    #endregion
}
