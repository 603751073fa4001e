/*
 * Displays an error alert: the title shows the log type's name, and each show resets the copy
 * toggle to off. Turning the toggle on reveals a panel whose input field holds the condition and
 * stack trace for copying. CloseDialog publishes a request to close this popup.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class ErrorAlertView : ErrorAlertViewBase
{
    public Text LbTitle;

    public Toggle TogCopyText;
    public GameObject PanelCopy;

    public InputField CopyText;
    
    
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(gameObject, arg1);
        if (arg1)
        {
            TogCopyText.isOn = false;
        }
    }
    
    public override void TypeChanged(LogType arg1)
    {
        LbTitle.text = arg1.ToString();
    }

    public void CloseDialog()
    {
        Publish(new ClosePopupCommand(){ContentType = typeof(ErrorAlertViewModel)});
    }

    public void OnChangeToggleCopy()
    {
        ViewBase.SetActive(PanelCopy, TogCopyText.isOn);
        if (TogCopyText.isOn)
        {
            // Condition and trace are separated by one newline.
            var copyText = ErrorAlert.Condition + "\n" + ErrorAlert.Stacktrace;
            CopyText.text = copyText;
        }
        
    }
}
