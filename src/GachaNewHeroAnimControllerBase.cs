/*
 * Base controller that binds the two commands of a GachaNewHeroAnimViewModel to hooks a subclass
 * can override. Initialize casts the view model and wires both commands, and each handler forwards
 * the sender to its empty hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GachaNewHeroAnimControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type.
        InitializeGachaNewHeroAnim((GachaNewHeroAnimViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GachaNewHeroAnimViewModel(string.Empty);
    }

    public virtual void InitializeGachaNewHeroAnim(GachaNewHeroAnimViewModel viewModel)
    {
        viewModel.ShowNewHeroDone.Action = ShowNewHeroDoneHandler;
        viewModel.LoadNewHeroAnimDone.Action = LoadNewHeroAnimDoneHandler;
    }

    public virtual void ShowNewHeroDone(GachaNewHeroAnimViewModel viewModel)
    {
    }

    public virtual void LoadNewHeroAnimDone(GachaNewHeroAnimViewModel viewModel)
    {
    }

    public virtual void ShowNewHeroDoneHandler(ShowNewHeroDoneCommand command)
    {
        ShowNewHeroDone(command.Sender as GachaNewHeroAnimViewModel);
    }

    public virtual void LoadNewHeroAnimDoneHandler(LoadNewHeroAnimDoneCommand command)
    {
        // The as cast gives the hook null when the sender has another type.
        LoadNewHeroAnimDone(command.Sender as GachaNewHeroAnimViewModel);
    }
}
