/*
 * Retry popup view that shows a status code and an optional custom label for the yes button. Start
 * makes the OK button always interactable, and showing the popup notifies the tutorial service
 * that a message box appeared.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RetryPopupSystemView : RetryPopupSystemViewBase
{
    public Text StatusCode;
    public TextMeshProUGUI _TxtYes;
    public AnimButton OkButton;

    protected override void Start()
    {
        base.Start();
        // OkButton must be assigned in the inspector, since it is used here without a null check.
        OkButton.AlwaysInteractable = true;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            // Only fires on showing. Hiding the popup sends nothing to the tutorial service.
            Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowMessageBox);
        }
    }
    public override void TextYesChanged(string arg1)
    {
        base.TextYesChanged(arg1);

        // A null or empty label leaves the button's current text in place.
        if (string.IsNullOrEmpty(arg1))
        {
            return;
        }

        if (_TxtYes == null)
        {
            return;
        }

        _TxtYes.text = arg1;
    }

    public override void StatusCodeChanged(string arg1)
    {
        base.StatusCodeChanged(arg1);
        // StatusCode is written without a null check, so it must be assigned.
        StatusCode.text = arg1;
    }
}
