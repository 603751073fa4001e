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
public class WidgetManagerController : WidgetManagerControllerBase
{
    /// <summary>
    /// These overrides only call the base, so the widget load commands do nothing.
    /// </summary>
    public override void InitializeWidgetManager(WidgetManagerViewModel viewModel)
    {
        base.InitializeWidgetManager(viewModel);
    }

    public override void LoadWidget(WidgetManagerViewModel viewModel)
    {
        base.LoadWidget(viewModel);
    }
    
    public override void LoadWidgetDone(WidgetManagerViewModel viewModel)
    {
        base.LoadWidgetDone(viewModel);
    }
}
