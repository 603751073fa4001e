/*
 * Controller base for the profile screen. After base setup, Initialize casts the view model and
 * binds its LoadListHero command to LoadListHeroHandler, which forwards the command's sender to an
 * empty overridable LoadListHero.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class ProfileScreenControllerBase : Controller
{
    public ProfileScreenControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeProfileScreen((ProfileScreenViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new ProfileScreenViewModel(string.Empty);
    }

    public virtual void InitializeProfileScreen(ProfileScreenViewModel viewModel)
    {
        viewModel.LoadListHero.Action = LoadListHeroHandler;
    }

    public virtual void LoadListHero(ProfileScreenViewModel viewModel)
    {
    }

    public virtual void LoadListHeroHandler(LoadListHeroCommand command)
    {
        // A sender that is not a ProfileScreenViewModel arrives as null.
        LoadListHero(command.Sender as ProfileScreenViewModel);
    }
}
