/*
 * Wires the single expand-equip command of a HeroExpandEquipViewModel to an overridable hook.
 * Initialize casts the view model and sets the command's Action to the handler. The handler takes
 * the sending view model from the command and calls the empty OnHeroExpandEquip, which subclasses
 * fill.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class HeroExpandEquipControllerBase : StrengthenCommonController
{
    public HeroExpandEquipControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeHeroExpandEquip(((HeroExpandEquipViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroExpandEquipViewModel(string.Empty);
    }

    public virtual void InitializeHeroExpandEquip(HeroExpandEquipViewModel viewModel)
    {
        viewModel.OnHeroExpandEquip.Action = this.OnHeroExpandEquipHandler;
    }

    public virtual void OnHeroExpandEquipHandler(OnHeroExpandEquipCommand command)
    {
        // A sender of any other type reaches the hook as null.
        this.OnHeroExpandEquip(command.Sender as HeroExpandEquipViewModel);
    }

    public virtual void OnHeroExpandEquip(HeroExpandEquipViewModel viewModel)
    {
    }
}
