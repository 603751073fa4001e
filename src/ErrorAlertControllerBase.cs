/*
 * Controller for the error-alert view model that binds no commands; after the base setup it passes
 * the cast view model to InitializeErrorAlert, which is empty and overridable.
 */
using uFrame.MVVM;

public class ErrorAlertControllerBase : Controller
{
    public ErrorAlertControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeErrorAlert(((ErrorAlertViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ErrorAlertViewModel(string.Empty);
    }

    public virtual void InitializeErrorAlert(ErrorAlertViewModel viewModel)
    {

    }
}
