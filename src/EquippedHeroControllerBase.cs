/*
 * Wires the equipped-hero view model's four commands to handlers after the hero box container's
 * own initialization; each handler unpacks the sender and argument and calls an empty virtual
 * method that a subclass overrides.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class EquippedHeroControllerBase : HeroBoxContainerController
{
    public EquippedHeroControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Base initialization runs first, so the container's own setup is done before these
        // commands are wired.
        base.Initialize(viewModel);
        // This direct cast throws InvalidCastException on a view model of another type, unlike the
        // 'as' casts in the handlers, which give null.
        this.InitializeEquippedHero(((EquippedHeroViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new EquippedHeroViewModel(string.Empty);
    }

    public virtual void InitializeEquippedHero(EquippedHeroViewModel viewModel)
    {
        viewModel.HideAllTabs.Action = this.HideAllTabsHandler;
        viewModel.ResetEquippedHero.Action = this.ResetEquippedHeroHandler;
        viewModel.HeroInBagSelect.Action = this.HeroInBagSelectHandler;
        viewModel.ShowTabEquip.Action = this.ShowTabEquipHandler;
    }

    public virtual void HideAllTabsHandler(HideAllTabsCommand command)
    {
        this.HideAllTabs(command.Sender as EquippedHeroViewModel);
    }

    public virtual void ResetEquippedHeroHandler(ResetEquippedHeroCommand command)
    {
        this.ResetEquippedHero(command.Sender as EquippedHeroViewModel);
    }

    public virtual void HeroInBagSelectHandler(HeroInBagSelectCommand command)
    {
        // The command's Argument, a UserHero, goes through as the selected hero; a sender that is
        // not an EquippedHeroViewModel arrives as null.
        this.HeroInBagSelect(command.Sender as EquippedHeroViewModel, command.Argument);
    }

    public virtual void ShowTabEquipHandler(ShowTabEquipCommand command)
    {
        this.ShowTabEquip(command.Sender as EquippedHeroViewModel, command.Argument);
    }

    public virtual void HideAllTabs(EquippedHeroViewModel viewModel)
    {
    }

    public virtual void ResetEquippedHero(EquippedHeroViewModel viewModel)
    {
    }

    public virtual void HeroInBagSelect(EquippedHeroViewModel viewModel, UserHero arg)
    {
    }

    public virtual void ShowTabEquip(EquippedHeroViewModel viewModel, bool arg)
    {
    }
}
