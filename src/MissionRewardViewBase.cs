/*
 * Base view for one mission reward. On initialization, the serialized MasterReward seeds the
 * MissionRewardViewModel's Reward. Bind then subscribes RewardChanged to the Reward property
 * unless _BindReward is off, passing _RewardOnlyWhenChanged as the binding's only-when-changed
 * flag. Subclasses override RewardChanged to react to the reward.
 */
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using UnityEngine;

public class MissionRewardViewBase : ViewBase {
    /// <summary>
    /// Assigned to the model's Reward as is, giving the property its starting value.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public MasterReward _Reward;
    
    /// <summary>
    /// FormerlySerializedAs lets data saved under the older lowercase field name load into this
    /// flag.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RewardonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Reward")]
    [UnityEngine.SerializeField]
    protected bool _RewardOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFToggleGroup("Reward")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public bool _BindReward = true;
    
    public override string DefaultIdentifier { 
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType { 
        get {
            return  typeof(MissionRewardViewModel);
        }
    }

    public MissionRewardViewModel MissionReward { 
        get {
            // Direct cast of ViewModelObject, which relies on the attached model matching
            // ViewModelType.
            return ((MissionRewardViewModel)(ViewModelObject));
        }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        MissionRewardViewModel ctx = ((MissionRewardViewModel)(model));
        ctx.Reward = this._Reward;
    }

    public override void Bind() {
        base.Bind();
        if (this._BindReward) {
            ViewBindings.BindProperty(this, this.MissionReward.RewardProperty, this.RewardChanged, this._RewardOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hook that runs with each pushed Reward value while the binding is on.
    /// </summary>
    public virtual void RewardChanged(MasterReward arg1) {
    }
}
