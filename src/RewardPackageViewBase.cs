/*
 * Base view for a reward package, bound to a RewardPackageViewModel. InitializeViewModel copies
 * the serialized _Reward into the view model. Bind subscribes RewardChanged to the Reward property
 * and ReloadRewardPackageExecuted to the reload command, each unless its _Bind flag is off.
 * Subclasses override the empty handlers, and ExecuteReloadRewardPackage fires the command from
 * the view side.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class  RewardPackageViewBase : uFrame.MVVM.Views.ViewBase
{
    public RewardPackageViewBase()
    {
    }
    
    [UnityEngine.HideInInspector]
    [SerializeField, UFGroup("View Model Properties")]
    public MasterRewardPackage _Reward;
    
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
            return typeof(RewardPackageViewModel);
        }
    }
    
    public RewardPackageViewModel RewardPackage
    {
        get
        {
            return ((RewardPackageViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = ((RewardPackageViewModel)(model));
        casted.Reward = this._Reward;
    }
    
    /// <summary>
    /// Passed as BindProperty's third argument for the Reward binding. FormerlySerializedAs keeps
    /// data saved under the older name.
    /// </summary>
    [SerializeField, UFGroup("Reward")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_RewardonlyWhenChanged")]
    protected bool _RewardOnlyWhenChanged;
    
    [UFToggleGroup("ReloadRewardPackage")]
    [UnityEngine.HideInInspector]
    public bool _BindReloadRewardPackage = true;
    
    [UFToggleGroup("Reward")]
    [UnityEngine.HideInInspector]
    public bool _BindReward = true;
    
    public override void Bind()
    {
        base.Bind();

        if ((this._BindReloadRewardPackage == true))
        {
            this.BindCommandExecuted(this.RewardPackage.ReloadRewardPackage, (command)=> this.ReloadRewardPackageExecuted(command));
        }

        if ((this._BindReward == true))
        {
            this.BindProperty(this.RewardPackage.RewardProperty, (x)=> this.RewardChanged(x), this._RewardOnlyWhenChanged);
        }
    }
    
    public virtual void ReloadRewardPackageExecuted(ReloadRewardPackageCommand command)
    {
    }
    
    public virtual void RewardChanged(MasterRewardPackage arg1)
    {
    }
    
    public virtual void ExecuteReloadRewardPackage()
    {
        // Emits a new command with the view model as Sender. When _BindReloadRewardPackage is on,
        // ReloadRewardPackageExecuted runs for it.
        RewardPackage.ReloadRewardPackage.OnNext(new ReloadRewardPackageCommand() {Sender=RewardPackage});
    }
}
