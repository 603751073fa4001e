/*
 * Base controller for login-day event view models. Initialize casts the view model and passes it
 * to an empty virtual initializer, and CreateEmpty builds a fresh instance.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginDayEventControllerBase : Controller
{
    
    public LoginDayEventControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeLoginDayEvent(((LoginDayEventViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LoginDayEventViewModel(string.Empty);   
    }
    
    /// <summary>
    /// This model has no commands to bind here, so the hook exists only for subclasses to override.
    /// </summary>
    public virtual void InitializeLoginDayEvent(LoginDayEventViewModel viewModel)
    {
    }
}
