/*
 * Login variant of the reward package view. It derives from RewardPackageView, exposes the bound
 * view model as a RewardPackageViewModel, and can fire its ReloadRewardPackage command.
 * Initialisation and binding are left to the base class.
 */
using UnityEngine;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class  RewardPackageLoginViewBase : RewardPackageView
{
    public RewardPackageLoginViewBase()
    {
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
    }
    
    public override void Bind()
    {
        base.Bind();
    }
    
    public virtual void ExecuteReloadRewardPackage()
    {
        // Sends a new command with this view's view model as Sender.
        RewardPackage.ReloadRewardPackage.OnNext(new ReloadRewardPackageCommand() {Sender=RewardPackage});
    }
}
