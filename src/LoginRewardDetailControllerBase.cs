/*
 * Base controller for reward-detail view models. Initialize casts the view model and passes it to
 * an empty virtual initializer, and CreateEmpty supplies a new instance.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoginRewardDetailControllerBase : Controller
{
    
    public LoginRewardDetailControllerBase()
    {
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeLoginRewardDetail(((LoginRewardDetailViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LoginRewardDetailViewModel(string.Empty);   
    }
    
    /// <summary>
    /// No commands are bound for this model, so subclasses can override this without calling the
    /// base.
    /// </summary>
    public virtual void InitializeLoginRewardDetail(LoginRewardDetailViewModel viewModel)
    {
    }
}
