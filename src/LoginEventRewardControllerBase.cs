/*
 * Base controller for the event reward view model. On initialization it binds the reload command
 * to a handler. The handler unwraps the sender and calls the overridable ReloadLoginEventReward
 * hook, which the concrete subclass fills in.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginEventRewardControllerBase : Controller
{
    
    public LoginEventRewardControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeLoginEventReward(((LoginEventRewardViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LoginEventRewardViewModel(string.Empty);   
    }
    
    public virtual void InitializeLoginEventReward(LoginEventRewardViewModel viewModel)
    {
        // Overrides of the initializer must call this base method, or the reload command will have
        // no Action.
        viewModel.ReloadLoginEventReward.Action = ReloadLoginEventRewardHandler;
    }

    public virtual void ReloadLoginEventReward(LoginEventRewardViewModel viewModel)
    {
    }

    public virtual void ReloadLoginEventRewardHandler(ReloadLoginEventRewardCommand command)
    {
        // A sender of another type reaches the hook as null.
        ReloadLoginEventReward(command.Sender as LoginEventRewardViewModel);
    }
}
