/*
 * Wires the level-up confirm popup: Initialize lets PopupStrengthenCommonController set up the
 * view model first, then hard-casts it to PopupConfirmLevelUpViewModel, so another type fails, and
 * passes it to an empty hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupConfirmLevelUpControllerBase : PopupStrengthenCommonController
{
    public PopupConfirmLevelUpControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupConfirmLevelUp(((PopupConfirmLevelUpViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupConfirmLevelUpViewModel(string.Empty);
    }

    public virtual void InitializePopupConfirmLevelUp(PopupConfirmLevelUpViewModel viewModel)
    {
    }
}
