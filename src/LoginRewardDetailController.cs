/*
 * Concrete controller for reward-detail view models, along with two command classes for showing
 * and hiding the login reward.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginRewardDetailController : LoginRewardDetailControllerBase
{
    
    public override void InitializeLoginRewardDetail(LoginRewardDetailViewModel viewModel)
    {
        base.InitializeLoginRewardDetail(viewModel);
    }
}

/// <summary>
/// These commands add no fields or behaviour beyond ViewModelCommand.
/// </summary>
public class ShowLoginRewardCommand : ViewModelCommand
{
}

public class HideLoginRewardCommand : ViewModelCommand
{
}
