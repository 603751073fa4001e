using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

/// <summary>
/// Binds one reward row view to its model: the serialized _Reward seeds the model, and Bind, if
/// _BindReward is true, sends later Reward values to the empty RewardChanged handler.
/// </summary>
public class GuildRewardRowViewBase : uFrame.MVVM.Views.ViewBase {
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public MasterGuildReward _Reward;
    
    /// <summary>
    /// Passed unchanged as the last argument of the Reward binding.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Reward")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [FormerlySerializedAs("_RewardonlyWhenChanged")]
    protected bool _RewardOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Reward")]
    [UnityEngine.HideInInspector()]
    public bool _BindReward = true;

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType
    {
        get
        {
            return typeof(GuildRewardRowViewModel);
        }
    }

    /// <summary>
    /// Casts ViewModelObject; throws if the model is not a GuildRewardRowViewModel.
    /// </summary>
    public GuildRewardRowViewModel GuildRewardRow
    {
        get
        {
            return ((GuildRewardRowViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // The base runs first, then _Reward is copied into the model by reference.
        base.InitializeViewModel(model);
        var castedViewModel = ((GuildRewardRowViewModel)(model));
        castedViewModel.Reward = this._Reward;
    }

    public override void Bind()
    {
        base.Bind();
        if (this._BindReward) {
            ViewBindings.BindProperty<MasterGuildReward>(this, this.GuildRewardRow.RewardProperty, RewardChanged, _RewardOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty handler for each Reward value from the binding; a subclass draws the reward.
    /// </summary>
    public virtual void RewardChanged(MasterGuildReward arg1)
    {
    }
}
