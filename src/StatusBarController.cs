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
public class StatusBarController : StatusBarControllerBase
{
    /// <summary>
    /// Only forwards to the base; the nine status bar commands are wired but do nothing.
    /// </summary>
    public override void InitializeStatusBar(StatusBarViewModel viewModel)
    {
        base.InitializeStatusBar(viewModel);
    }
    
}
