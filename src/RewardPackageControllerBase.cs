/*
 * Base controller for reward package view models. Initialization binds the reload command to a
 * handler, which casts the sender back to a RewardPackageViewModel and calls the empty virtual
 * ReloadRewardPackage for subclasses to implement.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class RewardPackageControllerBase : Controller
{
    
    public RewardPackageControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeRewardPackage(((RewardPackageViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new RewardPackageViewModel(string.Empty);   
    }
    
    public virtual void InitializeRewardPackage(RewardPackageViewModel viewModel)
    {
        // This is the only place the command's Action is set, so overrides of the initializer need
        // to call the base method.
        viewModel.ReloadRewardPackage.Action = ReloadRewardPackageHandler;
    }

    public virtual void ReloadRewardPackage(RewardPackageViewModel viewModel)
    {
    }

    public virtual void ReloadRewardPackageHandler(ReloadRewardPackageCommand command)
    {
        // The 'as' cast gives null for a sender of another type, so the hook must handle null.
        ReloadRewardPackage(command.Sender as RewardPackageViewModel);
    }
}
