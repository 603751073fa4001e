/*
 * Base controller for the gacha animation view model that connects its twelve commands to hooks a
 * subclass can override. InitializeGachaAnimation sets each command's Action to a Handler method.
 * A handler takes the command's Sender, casts it with as, and forwards it to the hook of the same
 * name. Every hook here has an empty body, so executing a command does nothing until a subclass
 * overrides the hook or its handler.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GachaAnimationControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // base.Initialize runs first, then the commands are wired; the direct cast throws
        // InvalidCastException for any view model that is not a GachaAnimationViewModel.
        InitializeGachaAnimation((GachaAnimationViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // Returns a new GachaAnimationViewModel with no command actions set by this method; the
        // wiring is done by InitializeGachaAnimation.
        return new GachaAnimationViewModel(string.Empty);
    }

    public virtual void InitializeGachaAnimation(GachaAnimationViewModel viewModel)
    {
        // The order of these assignments does not matter: each writes a different command's
        // Action, and the handlers share no state. Each assignment replaces any earlier Action on
        // that command.
        viewModel.CreateEquip.Action = CreateEquipHandler;
        viewModel.LoadMultiHeroDone.Action = LoadMultiHeroDoneHandler;
        viewModel.ShowGachaNewDone.Action = ShowGachaNewDoneHandler;
        viewModel.LoadMultiAnimation.Action = LoadMultiAnimationHandler;
        viewModel.CreateMultiEquip.Action = CreateMultiEquipHandler;
        viewModel.CreateHero.Action = CreateHeroHandler;
        viewModel.CreateMultiHero.Action = CreateMultiHeroHandler;
        viewModel.LoadMultiEquipDone.Action = LoadMultiEquipDoneHandler;
        viewModel.ShowGachaNew.Action = ShowGachaNewHandler;
        viewModel.OpenGacha.Action = OpenGachaHandler;
        viewModel.SetupGacha.Action = SetupGachaHandler;
        viewModel.LoadGacheDone.Action = LoadGacheDoneHandler;
    }

    /// <summary>
    /// Hooks like this one are the override points; they receive the view model that sent the
    /// command, or null when the sender was of another type.
    /// </summary>
    public virtual void CreateEquip(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void LoadMultiHeroDone(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void ShowGachaNewDone(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void LoadMultiAnimation(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void CreateMultiEquip(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void CreateHero(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void CreateMultiHero(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void LoadMultiEquipDone(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void ShowGachaNew(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void OpenGacha(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void SetupGacha(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void LoadGacheDone(GachaAnimationViewModel viewModel)
    {
    }

    public virtual void CreateEquipHandler(CreateEquipCommand command)
    {
        // Overriding a handler skips its hook entirely, while overriding only the hook keeps this
        // sender cast in place.
        CreateEquip(command.Sender as GachaAnimationViewModel);
    }

    public virtual void LoadMultiHeroDoneHandler(LoadMultiHeroDoneCommand command)
    {
        LoadMultiHeroDone(command.Sender as GachaAnimationViewModel);
    }

    public virtual void ShowGachaNewDoneHandler(ShowGachaNewDoneCommand command)
    {
        ShowGachaNewDone(command.Sender as GachaAnimationViewModel);
    }

    public virtual void LoadMultiAnimationHandler(LoadMultiAnimationCommand command)
    {
        LoadMultiAnimation(command.Sender as GachaAnimationViewModel);
    }

    public virtual void CreateMultiEquipHandler(CreateMultiEquipCommand command)
    {
        CreateMultiEquip(command.Sender as GachaAnimationViewModel);
    }

    public virtual void CreateHeroHandler(CreateHeroCommand command)
    {
        CreateHero(command.Sender as GachaAnimationViewModel);
    }

    public virtual void CreateMultiHeroHandler(CreateMultiHeroCommand command)
    {
        CreateMultiHero(command.Sender as GachaAnimationViewModel);
    }

    public virtual void LoadMultiEquipDoneHandler(LoadMultiEquipDoneCommand command)
    {
        LoadMultiEquipDone(command.Sender as GachaAnimationViewModel);
    }

    public virtual void ShowGachaNewHandler(ShowGachaNewCommand command)
    {
        ShowGachaNew(command.Sender as GachaAnimationViewModel);
    }

    public virtual void OpenGachaHandler(OpenGachaCommand command)
    {
        OpenGacha(command.Sender as GachaAnimationViewModel);
    }

    public virtual void SetupGachaHandler(SetupGachaCommand command)
    {
        SetupGacha(command.Sender as GachaAnimationViewModel);
    }

    public virtual void LoadGacheDoneHandler(LoadGacheDoneCommand command)
    {
        // Like the other handlers, this passes null on to the hook if Sender is not a
        // GachaAnimationViewModel.
        LoadGacheDone(command.Sender as GachaAnimationViewModel);
    }
}
