/*
 * Derived controller for the mail text view model. Its three overrides only call the base
 * versions, so its behavior is the same as MailTextControllerBase's.
 */
using UnityEngine;

#region uFrame
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
#endregion

public class MailTextController : MailTextControllerBase
{
    public override void InitializeMailText(MailTextViewModel viewModel)
    {
        base.InitializeMailText(viewModel);
    }

    public override void OnLoadText(MailTextViewModel viewModel)
    {
        base.OnLoadText(viewModel);
    }

    public override void OnShowText(MailTextViewModel viewModel)
    {
        base.OnShowText(viewModel);
    }
}
