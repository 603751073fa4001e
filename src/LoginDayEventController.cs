/*
 * Concrete controller for login-day event view models that keeps the base initialization
 * unchanged.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginDayEventController : LoginDayEventControllerBase
{
    
    public override void InitializeLoginDayEvent(LoginDayEventViewModel viewModel)
    {
        base.InitializeLoginDayEvent(viewModel);
    }
}
