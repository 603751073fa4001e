/*
 * Extends BattleEndStatusView for a reward screen. On top of the inherited battle-end bindings, it
 * builds one child view per BattleRewardItemViewModel in the model's Rewards collection and places
 * each under _RewardsParent. RewardsCreateView makes each child, and the empty Added and Removed
 * hooks let a subclass react as entries come and go.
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

public class BattleRewardViewBase : BattleEndStatusView {
    
    /// <summary>
    /// Parent transform for the reward item views. _RewardsViewFirst is passed to
    /// BindToViewCollection next to it.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_Rewardsparent")]
    [UFGroup("Rewards")]
    protected Transform _RewardsParent;
    
    [FormerlySerializedAs("_RewardsviewFirst")]
    [HideInInspector]
    [SerializeField]
    [UFGroup("Rewards")]
    protected bool _RewardsViewFirst;
    
    [HideInInspector]
    [UFToggleGroup("Rewards")]
    public bool _BindRewards = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            // Selects BattleRewardViewModel. The inherited Bind still casts the model to
            // BattleEndStatusViewModel, so both casts must succeed.
            return typeof(BattleRewardViewModel);
        }
    }
    
    public BattleRewardViewModel BattleReward {
        get {
            return ((BattleRewardViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        // Runs the inherited battle-end bindings first, then adds the collection binding.
        base.Bind();
        if (_BindRewards) {
            this.BindToViewCollection<BattleRewardItemViewModel>(BattleReward.Rewards, RewardsCreateView, RewardsAdded, RewardsRemoved, _RewardsParent, _RewardsViewFirst);
        }
    }
    
    #region View Methods
    
    public virtual ViewBase RewardsCreateView(ViewModel viewModel) {
        // By default uses InstantiateView to create each reward view from its item model.
        return InstantiateView(viewModel);
    }

    public virtual void RewardsAdded(ViewBase view) {
    }

    public virtual void RewardsRemoved(ViewBase view) {
    }
    #endregion
}
