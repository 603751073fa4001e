using UniRx;
using UnityEngine;

#region uFrame
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
#endregion

/// <summary>
/// This class responds to events from the BAP or other classes.  It implements all business operations.
/// </summary>
public class CRMDetailPopupController : CRMDetailPopupControllerBase
{
    /// <summary>
    /// Only forwards to the base, so this popup has no behaviour beyond what the base sets up.
    /// </summary>
    public override void InitializeCRMDetailPopup(CRMDetailPopupViewModel viewModel)
    {
        base.InitializeCRMDetailPopup(viewModel);
    }
}
