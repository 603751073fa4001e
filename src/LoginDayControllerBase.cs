/*
 * Routes the three commands of a login-day view model to overridable hooks. Initialize casts the
 * generic view model and passes it to InitializeLoginDay, which assigns each command's Action to a
 * matching handler. Each handler recovers the sender from the command and calls an empty virtual
 * method that a subclass can override.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginDayControllerBase : Controller
{
    
    public LoginDayControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws an InvalidCastException if this controller is given a view model of
        // another type.
        InitializeLoginDay(((LoginDayViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LoginDayViewModel(string.Empty);   
    }
    
    public virtual void InitializeLoginDay(LoginDayViewModel viewModel)
    {
        viewModel.ShowDayAnimation.Action = ShowDayAnimationHandler;
        viewModel.HideDayAnimation.Action = HideDayAnimationHandler;
        // All three bindings happen here, so an override must call this base method or the
        // commands will have no Action.
        viewModel.SelectThisLoginDay.Action = SelectThisLoginDayHandler;
    }

  
    public virtual void ShowDayAnimation(LoginDayViewModel viewModel)
    {
    }

    public virtual void HideDayAnimation(LoginDayViewModel viewModel)
    {
    }

    public virtual void SelectThisLoginDay(LoginDayViewModel viewModel)
    {
    }

    public virtual void ShowDayAnimationHandler(ShowDayAnimationCommand command)
    {
        // The 'as' cast yields null when the sender is not a LoginDayViewModel, so the hook
        // receives null instead of an exception being thrown.
        ShowDayAnimation(command.Sender as LoginDayViewModel);
    }

    public virtual void HideDayAnimationHandler(HideDayAnimationCommand command)
    {
        HideDayAnimation(command.Sender as LoginDayViewModel);
    }

    public virtual void SelectThisLoginDayHandler(SelectThisLoginDayCommand command)
    {
        SelectThisLoginDay(command.Sender as LoginDayViewModel);
    }
}
