/*
 * Wires the over-limit confirm popup: CreateEmpty makes a PopupConfirmOverLimitViewModel with an
 * empty id, and Initialize runs PopupStrengthenCommonController's setup before passing the view
 * model, hard-cast, to an empty overridable hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupConfirmOverLimitControllerBase : PopupStrengthenCommonController
{
    public PopupConfirmOverLimitControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupConfirmOverLimit(((PopupConfirmOverLimitViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupConfirmOverLimitViewModel(string.Empty);
    }

    public virtual void InitializePopupConfirmOverLimit(PopupConfirmOverLimitViewModel viewModel)
    {
    }
}
