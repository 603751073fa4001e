/*
 * Controller for the common loading popup's view model; it binds no commands, and initialization
 * ends in InitializeLoadingCommonPopup, an empty virtual hook, after the base setup and a cast
 * that throws on other types.
 */
using uFrame.MVVM;

public class LoadingCommonPopupControllerBase : Controller
{
    public LoadingCommonPopupControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeLoadingCommonPopup(((LoadingCommonPopupViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new LoadingCommonPopupViewModel(string.Empty);
    }

    public virtual void InitializeLoadingCommonPopup(LoadingCommonPopupViewModel viewModel)
    {

    }
}
