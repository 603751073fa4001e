/*
 * Base controller that binds the single close command of a ShowNewHeroViewModel to an empty hook a
 * subclass can override. Initialize casts the view model and wires the command, and the handler
 * forwards the sender to the hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ShowNewHeroControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeShowNewHero((ShowNewHeroViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new ShowNewHeroViewModel(string.Empty);
    }

    public virtual void InitializeShowNewHero(ShowNewHeroViewModel viewModel)
    {
        viewModel.CloseShowNewHero.Action = CloseShowNewHeroHandler;
    }

    public virtual void CloseShowNewHero(ShowNewHeroViewModel viewModel)
    {
    }

    public virtual void CloseShowNewHeroHandler(CloseShowNewHeroCommand command)
    {
        // The as cast gives the hook null when the sender has another type.
        CloseShowNewHero(command.Sender as ShowNewHeroViewModel);
    }
}
