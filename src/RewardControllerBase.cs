/*
 * Base controller for reward view models. Initialization binds the load-detail command to a
 * handler, and the handler unwraps the sender as a RewardViewModel and calls the empty overridable
 * LoadDetailRewardByRewardId hook.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class RewardControllerBase : Controller
{
    
    public RewardControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeReward(((RewardViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new RewardViewModel(string.Empty);   
    }
    
    public virtual void InitializeReward(RewardViewModel viewModel)
    {
        // An override of this initializer must call the base method, or the command will have no
        // Action.
        viewModel.LoadDetailRewardByRewardId.Action = LoadDetailRewardByRewardIdHandler;
    }

    public virtual void LoadDetailRewardByRewardId(RewardViewModel viewModel)
    {
    }

    public virtual void LoadDetailRewardByRewardIdHandler(LoadDetailRewardByRewardIdCommand command)
    {
        // A sender of another type arrives at the hook as null.
        LoadDetailRewardByRewardId(command.Sender as RewardViewModel);
    }
}
