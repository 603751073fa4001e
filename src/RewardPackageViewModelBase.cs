/*
 * Holds one reward package value and a reload signal for a view model. Bind creates both the
 * Reward property and the ReloadRewardPackage signal, so Reward and ExecuteReloadRewardPackage
 * throw NullReferenceException until it runs. FillCommands and FillProperties then list those two
 * members for the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public class RewardPackageViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    // declare cached properties
    private uFrame.MVVM.ViewModels.P<MasterRewardPackage> _RewardProperty;
    
    private uFrame.MVVM.ViewModels.Signal<ReloadRewardPackageCommand> _ReloadRewardPackage;

    
    public RewardPackageViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MasterRewardPackage> RewardProperty {
        get {
            return _RewardProperty;
        }
        set {
            _RewardProperty = value;
        }
    }
    
    public virtual MasterRewardPackage Reward {
        get {
            return RewardProperty.Value;
        }
        set {
            RewardProperty.Value = value;
        }
    }
    
    public virtual Signal<ReloadRewardPackageCommand> ReloadRewardPackage {
        get {
            return _ReloadRewardPackage;
        }
        set {
            _ReloadRewardPackage = value;
        }
    }

    public override void Bind() {
        base.Bind();

        this.ReloadRewardPackage = new uFrame.MVVM.ViewModels.Signal<ReloadRewardPackageCommand>(this);

        this._RewardProperty = new uFrame.MVVM.ViewModels.P<MasterRewardPackage>(this, "Reward");

    }

    public virtual void ExecuteReloadRewardPackage() {
        // Sends a new ReloadRewardPackageCommand with nothing set on it to the signal's
        // subscribers.
        ReloadRewardPackage.OnNext(new ReloadRewardPackageCommand());
    }


    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadRewardPackage", ReloadRewardPackage)
        {
            ParameterType = typeof(void)
        });
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Reward is listed with every flag false, the same as the plain-valued properties in the
        // other view models here.
        list.Add(new ViewModelPropertyInfo(this._RewardProperty, false, false, false, false));
    }


}
