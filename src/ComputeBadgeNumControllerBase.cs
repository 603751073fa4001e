/*
 * Controller shell for the compute-badge-number view model: CreateEmpty builds one with an empty
 * string, and Initialize passes the cast view model to a virtual, empty hook a subclass can
 * override.
 */
using uFrame.MVVM;

public class ComputeBadgeNumControllerBase : Controller
{
    public ComputeBadgeNumControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeComputeBadgeNum(((ComputeBadgeNumViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ComputeBadgeNumViewModel(string.Empty);
    }

    public virtual void InitializeComputeBadgeNum(ComputeBadgeNumViewModel viewModel)
    {

    }
}
