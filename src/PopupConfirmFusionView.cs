/*
 * Confirmation popup for fusion that adds nothing to its base class; initialisation and binding
 * pass straight through.
 */
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopupConfirmFusionView : PopupConfirmFusionViewBase
{
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
