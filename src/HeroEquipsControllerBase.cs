/*
 * Connects each command signal of a HeroEquipsViewModel to a handler, and each handler to an empty
 * overridable hook. A command reaches the controller through the signal's Action. Its handler
 * takes the sending view model from the command and calls the matching hook. Only equipment
 * selection also passes the command's argument. Subclasses override the hooks, not the handlers,
 * to add behavior; HeroEquipsView, for one, calls ExecuteLoadEquipHero whenever its hero changes.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class HeroEquipsControllerBase : uFrame.MVVM.Controller
{
    public HeroEquipsControllerBase()
    {
    }

    /// <summary>
    /// The cast throws if the view model is not a HeroEquipsViewModel. Base initialization runs
    /// before this class's commands are wired.
    /// </summary>
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeHeroEquips(((HeroEquipsViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroEquipsViewModel(string.Empty);
    }

    public virtual void InitializeHeroEquips(HeroEquipsViewModel viewModel)
    {
        // An override that skips this base call leaves all five commands without a handler from
        // this controller.
        viewModel.LoadEquipHeroDone.Action = this.LoadEquipHeroDoneHandler;
        viewModel.SelectEquipInHeroEquips.Action = this.SelectEquipInHeroEquipsHandler;
        viewModel.OpenLeveUpEquip.Action = this.OpenLeveUpEquipHandler;
        viewModel.LoadEquipHero.Action = this.LoadEquipHeroHandler;
        viewModel.TakeOffEquipOfHero.Action = this.TakeOffEquipOfHeroHandler;
    }

    public virtual void LoadEquipHeroDoneHandler(LoadEquipHeroDoneCommand command)
    {
        // The `as` cast gives null when the sender is not a HeroEquipsViewModel, and the hook then
        // receives null.
        this.LoadEquipHeroDone(command.Sender as HeroEquipsViewModel);
    }

    public virtual void SelectEquipInHeroEquipsHandler(SelectEquipInHeroEquipsCommand command)
    {
        this.SelectEquipInHeroEquips(command.Sender as HeroEquipsViewModel, command.Argument);
    }

    public virtual void OpenLeveUpEquipHandler(OpenLeveUpEquipCommand command)
    {
        this.OpenLeveUpEquip(command.Sender as HeroEquipsViewModel);
    }

    public virtual void LoadEquipHeroHandler(LoadEquipHeroCommand command)
    {
        this.LoadEquipHero(command.Sender as HeroEquipsViewModel);
    }

    public virtual void TakeOffEquipOfHeroHandler(TakeOffEquipOfHeroCommand command)
    {
        this.TakeOffEquipOfHero(command.Sender as HeroEquipsViewModel);
    }

    public virtual void LoadEquipHeroDone(HeroEquipsViewModel viewModel)
    {
    }

    public virtual void SelectEquipInHeroEquips(HeroEquipsViewModel viewModel, EquipInHeroViewModel arg)
    {
    }

    public virtual void OpenLeveUpEquip(HeroEquipsViewModel viewModel)
    {
    }

    public virtual void LoadEquipHero(HeroEquipsViewModel viewModel)
    {
    }

    public virtual void TakeOffEquipOfHero(HeroEquipsViewModel viewModel)
    {
    }
}
