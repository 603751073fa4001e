/*
 * Wires the hero equip expansion popup: Initialize lets PopupConfirmOverLimitController set up the
 * view model first, then hard-casts it to PopupHeroExpandEquipViewModel and passes it to an empty
 * overridable hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupHeroExpandEquipControllerBase : PopupConfirmOverLimitController
{
    public PopupHeroExpandEquipControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupHeroExpandEquip(((PopupHeroExpandEquipViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupHeroExpandEquipViewModel(string.Empty);
    }

    public virtual void InitializePopupHeroExpandEquip(PopupHeroExpandEquipViewModel viewModel)
    {
    }
}
