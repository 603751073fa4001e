/*
 * Drives the home screen's load cycle and its reaction to screen changes. LoadHome runs the
 * LoadComponents coroutine, which creates the menu bar, mail text and home page view models over
 * several frames, and fires LoadHomeEnd when it completes. Each screen type goes through
 * ScreenTypeHandler, which records it on the view model and, once all three children exist,
 * updates the home service and shows or hides them. LoadHomeDone replays the recorded type, so a
 * change that arrived mid-load still takes effect.
 */
using System.Collections;
using System.Collections.Generic;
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
public class HomeManagerController : HomeManagerControllerBase
{
    public override void InitializeHomeManager(HomeManagerViewModel viewModel)
    {
        base.InitializeHomeManager(viewModel);
        // Every screen type the property emits goes through ScreenTypeHandler; a null type means
        // no screen is open over home.
        viewModel.ScreenTypeProperty.Subscribe((screenType) =>
        {
            ScreenTypeHandler(viewModel, screenType);
        });
    }
    private void ScreenTypeHandler(HomeManagerViewModel viewModel, System.Type screenType)
    {
        viewModel.CurrentType = screenType;

        // HomePage is created last, about ten frames after the other two, so this guard returns
        // early until LoadComponents is nearly done.
        if (viewModel.MenuBar == null || viewModel.HomePage == null || viewModel.MailText == null)
        {
            //Do nothing if home doesn't load yet
            return;
        }

        // determine home service info
        Service<HomeService>.Instance.AtHome = screenType == null;
        Service<HomeService>.Instance.ScreenType = screenType;

        // The feature reset happens only when returning to home while the location is Home; a None
        // location shows home without the reset.
        if (Service<HomeService>.Instance.AtHome && viewModel.LocationType == LocationType.Home)
        {
            // call feature maintenance service to reset features from home to main
            Service<MaintenanceService>.Instance.ResetFeature();
        }

        if (screenType == null)
        {
            // show widgets
            if (viewModel.LocationType == LocationType.Home)
            {
                viewModel.MenuBar.Visible = true;
                viewModel.HomePage.Visible = true;
                viewModel.MailText.Visible = true;
            }

            // A None location still shows home and runs Home-context pending actions but leaves
            // widget visibility as it was; any other location does neither.
            if (viewModel.LocationType == LocationType.Home || viewModel.LocationType == LocationType.None)
            {
                Service<HomeService>.Instance.ShowHome();
                Service<PendingActions>.Instance.ProcessContext(ActionContext.Home);
            }
        }
        else
        {
            viewModel.MenuBar.Visible = false;
            viewModel.HomePage.Visible = false;
            viewModel.MailText.Visible = false;

            // Opening any screen also publishes a request through the kernel to close the newbie
            // quest.
            uFrameKernel.Instance.Publish(new CloseNewbieQuestCommand());
        }
    }

    public override void LoadHome(HomeManagerViewModel viewModel)
    {
        base.LoadHome(viewModel);
        // Disposing the previous subscription stops a load still in progress, so a repeated
        // LoadHome restarts the loading instead of running two at once.
        if (viewModel.DisposableHome != null)
        {
            viewModel.DisposableHome.Dispose();
        }
        // Emitted items are ignored; only completion matters, and it executes LoadHomeEnd after
        // the coroutine finishes.
        viewModel.DisposableHome = Observable.FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(f => { }, () => viewModel.ExecuteLoadHomeEnd());
    }

    public override void LoadHomeEnd(HomeManagerViewModel viewModel)
    {
        base.LoadHomeEnd(viewModel);
        EventNotifier<TutorialEvent>.Instance.Notify("LoadHome");
        if (WidgetManager.StatusBar != null)
        {
            WidgetManager.StatusBar.ExecuteReloadData();
        }
    }

    IEnumerator LoadComponents(HomeManagerViewModel viewModel)
    {
        Service<HomeService>.Instance.MainScreen = MainScreenEnum.Home;
        var visible = viewModel.LocationType != LocationType.Screen;
        viewModel.MenuBar = this.CreateViewModel<MenuBarViewModel>();
        viewModel.MenuBar.Visible = visible;
        viewModel.MailText = this.CreateViewModel<MailTextViewModel>();
        viewModel.MailText.Visible = visible;

        for (int i = 0; i < 10; i++)
        {
            yield return null;
        }

        viewModel.HomePage = this.CreateViewModel<HomePageViewModel>();
        viewModel.HomePage.Visible = visible;

        yield return null;

        yield return new WaitForEndOfFrame();
    }

    public override void LoadHomeDone(HomeManagerViewModel viewModel)
    {
        base.LoadHomeDone(viewModel);
        ScreenTypeHandler(viewModel, viewModel.CurrentType);

        uFrame.Kernel.uFrameKernel.Instance.ClearUnUsedInstances();

        // enable status bar
        LayerManagerView layerManager = LayerManagerView.Instance;
        if (layerManager != null && layerManager.LayerManager != null && layerManager.LayerManager.WidgetManager != null &&
            layerManager.LayerManager.WidgetManager.StatusBar != null)
        {
            layerManager.LayerManager.WidgetManager.StatusBar.IsLockStatusBar = false;
        }
    }
}
