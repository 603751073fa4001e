using System;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The home screen: a tap on a button of the home page's prefab publishes the open command of its screen.
    [Collection("Engine")]
    public class HomeRouteTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));

        public HomeRouteTests()
        {
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
        }

        [Fact]
        public void TheShopButtonOfTheHomePageOpensTheShopScreen()
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<CommonSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var page = new GameObject("Home").transform.InstantiateView(Resources.Load<GameObject>("HomePage"), MVVMKernelExtensions.CreateViewModel<HomePageViewModel>());
            OpenScreenCommand opened = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
                Assert.True(EventSystem.Tap(page.transform.Find("ButtonShop").gameObject));

            Assert.Equal(typeof(ShopMenuViewModel), opened?.ContentType);
        }
    }
}
