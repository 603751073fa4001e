/*
 * Base controller for the login reward menu. Initialization binds two commands, reload and
 * reload-done, to handlers. Each handler recovers the sender as a LoginRewardMenuViewModel and
 * calls an empty virtual hook that a subclass can override.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginRewardMenuControllerBase : Controller
{
    
    public LoginRewardMenuControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeLoginRewardMenu(((LoginRewardMenuViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LoginRewardMenuViewModel(string.Empty);   
    }
    
    public virtual void InitializeLoginRewardMenu(LoginRewardMenuViewModel viewModel)
    {
        viewModel.ReloadLoginRewardMenu.Action = ReloadLoginRewardMenuHandler;
        // Both Actions are set only here, so an override of this initializer must call the base
        // method to keep the commands working.
        viewModel.ReloadLoginRewardDone.Action = ReloadLoginRewardDoneHandler;
    }

    public virtual void ReloadLoginRewardMenu(LoginRewardMenuViewModel viewModel)
    {
    }

    public virtual void ReloadLoginRewardDone(LoginRewardMenuViewModel viewModel)
    {
    }

    public virtual void ReloadLoginRewardMenuHandler(ReloadLoginRewardMenuCommand command)
    {
        // If the sender is not a LoginRewardMenuViewModel, the 'as' cast passes null to the hook.
        ReloadLoginRewardMenu(command.Sender as LoginRewardMenuViewModel);
    }

    public virtual void ReloadLoginRewardDoneHandler(ReloadLoginRewardDoneCommand command)
    {
        ReloadLoginRewardDone(command.Sender as LoginRewardMenuViewModel);
    }
}
