/*
 * Base controller for the StrengThenViewModel that connects its seven commands to hooks a subclass
 * can override. Initialize runs the base setup, casts the view model and assigns each command's
 * Action to a handler. Each handler casts the command's Sender with as and calls the hook of the
 * same name. All hooks are empty, so no command has an effect until a subclass overrides it.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class StrengThenControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type, after
        // base.Initialize has run.
        InitializeStrengThen((StrengThenViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // Returns a new StrengThenViewModel without setting any command actions; the wiring is
        // done by InitializeStrengThen.
        return new StrengThenViewModel(string.Empty);
    }

    public virtual void InitializeStrengThen(StrengThenViewModel viewModel)
    {
        // The order of these assignments does not matter, since each sets a different command and
        // the handlers share no state.
        viewModel.ShowEffectCharAbsorb.Action = ShowEffectCharAbsorbHandler;
        viewModel.EndAnimStrengthen.Action = EndAnimStrengthenHandler;
        viewModel.LoadHeroIcons.Action = LoadHeroIconsHandler;
        viewModel.ShowStrengThenView.Action = ShowStrengThenViewHandler;
        viewModel.ChangeSkinHero.Action = ChangeSkinHeroHandler;
        viewModel.ShowLevelUpResult.Action = ShowLevelUpResultHandler;
        viewModel.LoadSouls.Action = LoadSoulsHandler;
    }

    /// <summary>
    /// Hooks receive the sending view model, or null when the sender was of another type.
    /// </summary>
    public virtual void ShowEffectCharAbsorb(StrengThenViewModel viewModel)
    {
    }

    public virtual void EndAnimStrengthen(StrengThenViewModel viewModel)
    {
    }

    public virtual void LoadHeroIcons(StrengThenViewModel viewModel)
    {
    }

    public virtual void ShowStrengThenView(StrengThenViewModel viewModel)
    {
    }

    public virtual void ChangeSkinHero(StrengThenViewModel viewModel)
    {
    }

    public virtual void ShowLevelUpResult(StrengThenViewModel viewModel)
    {
    }

    public virtual void LoadSouls(StrengThenViewModel viewModel)
    {
    }

    /// <summary>
    /// Overriding a handler skips its hook, while overriding only the hook keeps this sender cast.
    /// </summary>
    public virtual void ShowEffectCharAbsorbHandler(ShowEffectCharAbsorbCommand command)
    {
        ShowEffectCharAbsorb(command.Sender as StrengThenViewModel);
    }

    public virtual void EndAnimStrengthenHandler(EndAnimStrengthenCommand command)
    {
        EndAnimStrengthen(command.Sender as StrengThenViewModel);
    }

    public virtual void LoadHeroIconsHandler(LoadHeroIconsCommand command)
    {
        LoadHeroIcons(command.Sender as StrengThenViewModel);
    }

    public virtual void ShowStrengThenViewHandler(ShowStrengThenViewCommand command)
    {
        ShowStrengThenView(command.Sender as StrengThenViewModel);
    }

    public virtual void ChangeSkinHeroHandler(ChangeSkinHeroCommand command)
    {
        ChangeSkinHero(command.Sender as StrengThenViewModel);
    }

    public virtual void ShowLevelUpResultHandler(ShowLevelUpResultCommand command)
    {
        ShowLevelUpResult(command.Sender as StrengThenViewModel);
    }

    public virtual void LoadSoulsHandler(LoadSoulsCommand command)
    {
        // The as cast gives the hook null when the sender is not a StrengThenViewModel.
        LoadSouls(command.Sender as StrengThenViewModel);
    }
}
