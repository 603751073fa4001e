/*
 * Binds the friend hero view model's OnStart and LoadHero commands to handler methods during
 * Initialize. Each handler casts the command's Sender back to FriendHeroViewModel and forwards it
 * to an empty virtual method of the same name for subclasses to fill in. This controller sets no
 * Action on these commands until Initialize has run.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class FriendHeroControllerBase : Controller
{
    public FriendHeroControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeFriendHero((FriendHeroViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new FriendHeroViewModel(string.Empty);
    }

    public virtual void InitializeFriendHero(FriendHeroViewModel viewModel)
    {
        viewModel.OnStart.Action = OnStartHandler;
        viewModel.LoadHero.Action = LoadHeroHandler;
    }

    public virtual void OnStart(FriendHeroViewModel viewModel)
    {
    }

    public virtual void LoadHero(FriendHeroViewModel viewModel)
    {
    }

    public virtual void OnStartHandler(OnStartCommand command)
    {
        // The as cast yields null when Sender is not a FriendHeroViewModel, and OnStart receives
        // that null.
        OnStart(command.Sender as FriendHeroViewModel);
    }

    public virtual void LoadHeroHandler(LoadHeroCommand command)
    {
        LoadHero(command.Sender as FriendHeroViewModel);
    }
}
