/*
 * Base controller that binds the three commands of a GachaHeroAnimViewModel to hooks a subclass
 * can override. Initialize casts the view model and sets each command's Action to a handler, and
 * each handler forwards the sending view model to its empty hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GachaHeroAnimControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type, after
        // base.Initialize has already run.
        InitializeGachaHeroAnim((GachaHeroAnimViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new GachaHeroAnimViewModel(string.Empty);
    }

    public virtual void InitializeGachaHeroAnim(GachaHeroAnimViewModel viewModel)
    {
        viewModel.OpenGachaDone.Action = OpenGachaDoneHandler;
        viewModel.LoadGachaHeroDone.Action = LoadGachaHeroDoneHandler;
        // Assigning Action replaces any handler the command held before.
        viewModel.InviBackButton.Action = InviBackButtonHandler;
    }

    public virtual void OpenGachaDone(GachaHeroAnimViewModel viewModel)
    {
    }

    public virtual void LoadGachaHeroDone(GachaHeroAnimViewModel viewModel)
    {
    }

    public virtual void InviBackButton(GachaHeroAnimViewModel viewModel)
    {
    }

    public virtual void OpenGachaDoneHandler(OpenGachaDoneCommand command)
    {
        OpenGachaDone(command.Sender as GachaHeroAnimViewModel);
    }

    public virtual void LoadGachaHeroDoneHandler(LoadGachaHeroDoneCommand command)
    {
        LoadGachaHeroDone(command.Sender as GachaHeroAnimViewModel);
    }

    public virtual void InviBackButtonHandler(InviBackButtonCommand command)
    {
        // The as cast gives the hook null when the sender is not a GachaHeroAnimViewModel.
        InviBackButton(command.Sender as GachaHeroAnimViewModel);
    }
}
