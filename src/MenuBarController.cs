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
public class MenuBarController : MenuBarControllerBase
{
    /// <summary>
    /// Only forwards to the base; none of the menu bar commands does anything yet.
    /// </summary>
    public override void InitializeMenuBar(MenuBarViewModel viewModel)
    {
        base.InitializeMenuBar(viewModel);
    }
}
