/*
 * Controller base for the edit-profile popup. Initialize runs the base setup, casts the view model
 * and passes it to an empty overridable hook, and CreateEmpty builds the view model from an empty
 * string.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class EditProfilePopupControllerBase : Controller
{
    public EditProfilePopupControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException for any view model that is not an
        // EditProfilePopupViewModel.
        InitializeEditProfilePopup((EditProfilePopupViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new EditProfilePopupViewModel(string.Empty);
    }

    public virtual void InitializeEditProfilePopup(EditProfilePopupViewModel viewModel)
    {
    }
}
