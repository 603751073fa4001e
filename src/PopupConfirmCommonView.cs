/*
 * Shows a generic confirm popup: as the view model's properties change, the title, message, accept
 * label and cancel label are written into TextMeshPro fields through Utilities.SetText. Each time
 * the popup becomes visible, it runs the model's init command.
 */
using TMPro;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class PopupConfirmCommonView : PopupConfirmCommonViewBase
{
    [Tooltip("header title of popup")]
    public TextMeshProUGUI txtTitleMessage;
    [Tooltip("contain message of popup")]
    public TextMeshProUGUI txtContentMessage;

    [Tooltip("label of accept button")]
    public TextMeshProUGUI txtAcceptLabel;
    [Tooltip("label of cancel button")]
    public TextMeshProUGUI txtCancelLabel;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            // Runs on every show, not only the first, so each opening goes through the model's
            // init step.
            PopupConfirmCommon.ExecuteOnInitPopupConfirmModel();
        }
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void AcceptLabelChanged(string arg1)
    {
        Utilities.SetText(txtAcceptLabel, arg1);
    }

    public override void CancelLabelChanged(string arg1)
    {
        Utilities.SetText(txtCancelLabel, arg1);
    }

    public override void TitleMessageChanged(string arg1)
    {
        Utilities.SetText(txtTitleMessage, arg1);
    }

    public override void ContentMessageChanged(string arg1)
    {
        Utilities.SetText(txtContentMessage, arg1);
    }

    /// <summary>
    /// Accept and cancel need no view-side reaction here; this view only displays text.
    /// </summary>
    public override void OnAcceptPopupConfirmExecuted(OnAcceptPopupConfirmCommand command)
    {
    }

    public override void OnCancelPopupConfirmExecuted(OnCancelPopupConfirmCommand command)
    {
    }
}
