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
public class HomePageController : HomePageControllerBase
{
    /// <summary>
    /// All four methods only forward to the base, so the home page commands have no effect yet.
    /// </summary>
    public override void InitializeHomePage(HomePageViewModel viewModel)
    {
        base.InitializeHomePage(viewModel);
    }

    public override void OnLoadHero(HomePageViewModel viewModel)
    {
        base.OnLoadHero(viewModel);
    }

    public override void OnHomeOpenGacha(HomePageViewModel viewModel)
    {
        base.OnHomeOpenGacha(viewModel);
    }

    public override void OnHomeOpenMailbox(HomePageViewModel viewModel)
    {
        base.OnHomeOpenMailbox(viewModel);
    }
}
