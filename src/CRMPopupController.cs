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
public class CRMPopupController : CRMPopupControllerBase
{
    /// <summary>
    /// Only forwards to the base, which wires no commands for this popup.
    /// </summary>
    public override void InitializeCRMPopup(CRMPopupViewModel viewModel)
    {
        base.InitializeCRMPopup(viewModel);
    }
}
