/*
 * Controller for the dot view model; it binds no commands, and its only initialization step is an
 * empty, overridable InitializeDot called after the base setup.
 */
using uFrame.MVVM;

public class DotControllerBase : Controller
{
    public DotControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeDot(((DotViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new DotViewModel(string.Empty);
    }

    public virtual void InitializeDot(DotViewModel viewModel)
    {

    }
}
