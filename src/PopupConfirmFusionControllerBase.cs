/*
 * Wires the fusion confirm popup into the controller chain: Initialize lets
 * PopupConfirmOverLimitController set up the view model first, then hard-casts it to
 * PopupConfirmFusionViewModel for an empty overridable hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupConfirmFusionControllerBase : PopupConfirmOverLimitController
{
    public PopupConfirmFusionControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupConfirmFusion(((PopupConfirmFusionViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupConfirmFusionViewModel(string.Empty);
    }

    public virtual void InitializePopupConfirmFusion(PopupConfirmFusionViewModel viewModel)
    {
    }
}
