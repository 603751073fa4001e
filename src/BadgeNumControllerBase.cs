/*
 * Controller for the badge-number view model: Initialize runs the base setup, then hands the cast
 * view model to an empty, overridable hook, and CreateEmpty supplies one built with an empty
 * string.
 */
using uFrame.MVVM;

public class BadgeNumControllerBase : Controller
{
    public BadgeNumControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeBadgeNum(((BadgeNumViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new BadgeNumViewModel(string.Empty);
    }

    public virtual void InitializeBadgeNum(BadgeNumViewModel viewModel)
    {

    }
}
