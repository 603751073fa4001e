/*
 * Base controller that binds the three commands of a GachaNewMultiHeroAnimViewModel to hooks a
 * subclass can override. Initialize runs the base setup, casts the view model and sets each
 * command's Action to a handler. Each handler casts the command's Sender and forwards it to the
 * empty hook of the same name.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GachaNewMultiHeroAnimControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type.
        InitializeGachaNewMultiHeroAnim((GachaNewMultiHeroAnimViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GachaNewMultiHeroAnimViewModel(string.Empty);
    }

    public virtual void InitializeGachaNewMultiHeroAnim(GachaNewMultiHeroAnimViewModel viewModel)
    {
        viewModel.LoadNewMultiHeroDone.Action = LoadNewMultiHeroDoneHandler;
        viewModel.LoadNewMultiHero.Action = LoadNewMultiHeroHandler;
        // The InitializeNewMultiHero command is only wired here; its hook is not called from
        // Initialize.
        viewModel.InitializeNewMultiHero.Action = InitializeNewMultiHeroHandler;
    }

    public virtual void LoadNewMultiHeroDone(GachaNewMultiHeroAnimViewModel viewModel)
    {
    }

    public virtual void LoadNewMultiHero(GachaNewMultiHeroAnimViewModel viewModel)
    {
    }

    public virtual void InitializeNewMultiHero(GachaNewMultiHeroAnimViewModel viewModel)
    {
    }

    public virtual void LoadNewMultiHeroDoneHandler(LoadNewMultiHeroDoneCommand command)
    {
        LoadNewMultiHeroDone(command.Sender as GachaNewMultiHeroAnimViewModel);
    }

    public virtual void LoadNewMultiHeroHandler(LoadNewMultiHeroCommand command)
    {
        LoadNewMultiHero(command.Sender as GachaNewMultiHeroAnimViewModel);
    }

    public virtual void InitializeNewMultiHeroHandler(InitializeNewMultiHeroCommand command)
    {
        // The as cast gives the hook null when the sender is not a GachaNewMultiHeroAnimViewModel.
        InitializeNewMultiHero(command.Sender as GachaNewMultiHeroAnimViewModel);
    }
}
