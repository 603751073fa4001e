/*
 * Base view for a single reward entry. The serialized _Reward is copied into the view model at
 * initialization. Bind forwards later Reward updates to the overridable RewardChanged hook.
 * ExecuteOpenReward publishes an OpenRewardCommand on the view model's OpenReward stream with the
 * view model as Sender, which leaves the handling of the reward to whatever listens on that
 * stream.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using UnityEngine.Serialization;




public class CastleRushRewardItemViewBase : ViewBase {
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public RewardInRush _Reward;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [UFGroup("Reward")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_RewardonlyWhenChanged")]
    protected bool _RewardOnlyWhenChanged = false;

    /// <summary>
    /// Inspector toggle checked in Bind; false skips the Reward subscription entirely.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Reward")]
    public bool _BindReward = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }
    
    public override Type ViewModelType {
        get { return typeof(CastleRushRewardItemViewModel); }
    }
    
    public CastleRushRewardItemViewModel CastleRushRewardItem {
        get { return (CastleRushRewardItemViewModel)ViewModelObject; }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Hard cast: a model of a type other than CastleRushRewardItemViewModel throws
        // InvalidCastException here.
        CastleRushRewardItemViewModel castleRushRewardItemViewModel = ((CastleRushRewardItemViewModel)(model));
        castleRushRewardItemViewModel.Reward = _Reward;
    }
    
    public override void Bind() {
        base.Bind();
        if ((_BindReward == true)) {
            // _RewardOnlyWhenChanged decides whether setting Reward to its present value still
            // calls RewardChanged.
            ViewBindings.BindProperty<RewardInRush>(this, CastleRushRewardItem.RewardProperty, RewardChanged, _RewardOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hook that receives the bound Reward value; subclasses render the reward here.
    /// </summary>
    public virtual void RewardChanged(RewardInRush arg1) {
    }
    
    public virtual void ExecuteOpenReward() {
        // A new command object is created per call, so repeated clicks each publish a separate
        // OpenRewardCommand.
        CastleRushRewardItem.OpenReward.OnNext(new OpenRewardCommand(){Sender = CastleRushRewardItem});
    }
}
