/*
 * Concrete controller for login-day view models that adds nothing to the base setup and passes
 * initialization straight through to it.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginDayController : LoginDayControllerBase
{
    
    public override void InitializeLoginDay(LoginDayViewModel viewModel)
    {
        base.InitializeLoginDay(viewModel);
    }
}
