/*
 * Base controller for the char fusion screen that routes each of the view model's five commands to
 * a hook a subclass can override. Initialize wires the commands, and each Handler method takes the
 * command's sender and passes it to the hook of the same name, whose empty body does nothing until
 * overridden. CreateEmpty supplies a fresh CharFusionViewModel.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CharFusionControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // base.Initialize runs before the commands are wired; the direct cast throws
        // InvalidCastException if any other view model type is passed in.
        InitializeCharFusion((CharFusionViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new CharFusionViewModel(string.Empty);
    }

    public virtual void InitializeCharFusion(CharFusionViewModel viewModel)
    {
        // Assigning Action with = replaces whatever handler the command held before rather than
        // adding a second one.
        viewModel.LoadHeroResult.Action = LoadHeroResultHandler;
        viewModel.LoadHeros.Action = LoadHerosHandler;
        viewModel.ShowEffectStart.Action = ShowEffectStartHandler;
        viewModel.ShowEffectResult.Action = ShowEffectResultHandler;
        viewModel.ShowEffectMerge.Action = ShowEffectMergeHandler;
    }

    public virtual void LoadHeroResult(CharFusionViewModel viewModel)
    {
    }

    public virtual void LoadHeros(CharFusionViewModel viewModel)
    {
    }

    public virtual void ShowEffectStart(CharFusionViewModel viewModel)
    {
    }

    public virtual void ShowEffectResult(CharFusionViewModel viewModel)
    {
    }

    public virtual void ShowEffectMerge(CharFusionViewModel viewModel)
    {
    }

    public virtual void LoadHeroResultHandler(LoadHeroResultCommand command)
    {
        // The as cast yields null when the sender is not a CharFusionViewModel, and the hook then
        // receives null instead of an exception being thrown.
        LoadHeroResult(command.Sender as CharFusionViewModel);
    }

    public virtual void LoadHerosHandler(LoadHerosCommand command)
    {
        LoadHeros(command.Sender as CharFusionViewModel);
    }

    public virtual void ShowEffectStartHandler(ShowEffectStartCommand command)
    {
        ShowEffectStart(command.Sender as CharFusionViewModel);
    }

    public virtual void ShowEffectResultHandler(ShowEffectResultCommand command)
    {
        ShowEffectResult(command.Sender as CharFusionViewModel);
    }

    public virtual void ShowEffectMergeHandler(ShowEffectMergeCommand command)
    {
        ShowEffectMerge(command.Sender as CharFusionViewModel);
    }
}
