/*
 * Builds on the over-limit confirm controller: it creates PopupCheckHeroEquipViewModel instances
 * and adds an overridable initialization step for them.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupCheckHeroEquipControllerBase : PopupConfirmOverLimitController
{
    public PopupCheckHeroEquipControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // This direct cast throws InvalidCastException for any other view model type, after the
        // base initialization has already run.
        this.InitializePopupCheckHeroEquip(((PopupCheckHeroEquipViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupCheckHeroEquipViewModel(string.Empty);
    }

    public virtual void InitializePopupCheckHeroEquip(PopupCheckHeroEquipViewModel viewModel)
    {
    }
}
