/*
 * Tests the time manager dialog that a banner opens. Each test starts a new game in its own temp
 * folder and builds the common scene with the time subsystem loader. The first test taps the
 * switch and checks the view, the static flag and the saved preference. The second wraps the open
 * command's view model callback to count how often the dialog's data loads.
 */
using System;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // A banner whose row names the time manager opens it as a dialog (NewsService.OnClickBanner);
    // its switch flips between the server's and the device's time and keeps the choice.
    [Collection("Engine")]
    public class TimeManagerTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "time-" + Guid.NewGuid().ToString("N"));

        public TimeManagerTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            // UseDeviceTime is static and the tap sets it, so it is reset here to keep later tests
            // on the server's time.
            TimeManager.UseDeviceTime = false;
            TestSupport.EndGame();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void TheTimeManagerBannerOpensItAndItsSwitchTurnsToTheDevicesTime()
        {
            var layers = CommonScene.Build(typeof(TimeSubSystemLoader));
            // The banner row is built in code. Param1 names the view model the dialog opens with.
            var banner = new MasterBanner { Action = BannerAction.OpenDialog, Param1 = "TimeManagerViewModel" };
            Service<NewsService>.Instance.OnClickBanner(banner);
            TestSupport.RunUntil(() => CommonScene.Shown<TimeManagerView>() != null);
            var view = CommonScene.Shown<TimeManagerView>();
            Assert.Equal(typeof(TimeManagerViewModel), layers.CurrentPopup);
            Assert.True(view.TimeManager.TestUseTimeServer);

            // The tap waits until the buttons' shared guard is clear, as TestSupport.Tap does.
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(view.transform.Find("ButtonTimeServerOrDevice").gameObject));

            Assert.False(view.TimeManager.TestUseTimeServer);
            Assert.True(TimeManager.UseDeviceTime);
            // The default of 1 tells a saved 0 (device time) apart from an unset key.
            Assert.Equal(0, PlayerPrefs.GetInt("time_server_or_device", 1));
            Assert.Equal("Use Server", view.TestUseTimeServerText.text);
        }

        // Shown by the layer manager (which sets its Visible again), it asks for the arena session once.
        [Fact]
        public void TheTimeManagerLoadsItsDataOnceAsItOpens()
        {
            var layers = CommonScene.Build(typeof(TimeSubSystemLoader));
            int loads = 0;
            // The wrapper keeps any OnCreatedViewModel callback that is already set and adds a
            // counter on LoadDataTimeManager. The subscription lasts only for the banner click.
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c =>
            {
                var created = c.OnCreatedViewModel;
                c.OnCreatedViewModel = vm =>
                {
                    if (created != null) created(vm);
                    ((TimeManagerViewModel)vm).LoadDataTimeManager.Subscribe(_ => loads++);
                };
            }))
                Service<NewsService>.Instance.OnClickBanner(new MasterBanner { Action = BannerAction.OpenDialog, Param1 = "TimeManagerViewModel" });
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(TimeManagerViewModel) && CommonScene.Shown<TimeManagerView>() != null);
            // Thirty more frames give a second load, for example after Visible is set again, time
            // to show up in the count.
            for (int i = 0; i < 30; i++) EngineLoop.RunFrame();
            Assert.Equal(1, loads);
        }
    }
}
