/*
 * Wires the level-up result popup: Initialize lets PopupStrengthenCommonController set up the view
 * model first, then hard-casts it to PopupLevelUpResultViewModel and passes it to an empty
 * overridable hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupLevelUpResultControllerBase : PopupStrengthenCommonController
{
    public PopupLevelUpResultControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupLevelUpResult(((PopupLevelUpResultViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupLevelUpResultViewModel(string.Empty);
    }

    public virtual void InitializePopupLevelUpResult(PopupLevelUpResultViewModel viewModel)
    {
    }
}
