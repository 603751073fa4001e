/*
 * Wires the rank-up confirm popup: Initialize lets PopupStrengthenCommonController set up the view
 * model first, then hard-casts it to PopupConfirmRankUpViewModel, so another type fails, and
 * passes it to an empty hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupConfirmRankUpControllerBase : PopupStrengthenCommonController
{
    public PopupConfirmRankUpControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupConfirmRankUp(((PopupConfirmRankUpViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupConfirmRankUpViewModel(string.Empty);
    }

    public virtual void InitializePopupConfirmRankUp(PopupConfirmRankUpViewModel viewModel)
    {
    }
}
