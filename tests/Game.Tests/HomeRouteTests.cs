/*
 * Both tests run on a new save folder, which NewGame opens in the constructor and EndGame closes
 * in Dispose. The first loads the kernel with the common subsystem, instantiates the HomePage
 * prefab, taps its shop button and keeps the open command that the tap publishes. The second
 * builds a canvas and page by hand, with no kernel, and fits the page twice before it reads the
 * page's scale.
 */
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
        /// <summary>
        /// Each test class instance gets its own GUID-named folder under the temp path, and it
        /// becomes the game's folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));

        public HomeRouteTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            TestSupport.EndGame();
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
            // The subscription lasts only while the tap runs, so opened stays null if nothing is
            // published then, and the ContentType check below then fails against null.
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
                Assert.True(EventSystem.Tap(page.transform.Find("ButtonShop").gameObject));

            Assert.Equal(typeof(ShopMenuViewModel), opened?.ContentType);
        }

        [Fact]
        public void TheHomePagesScaleFollowsItsParentsHeightHoweverOftenItIsFitted()
        {
            var canvas = new GameObject("Canvas", typeof(RectTransform));
            // With width controlling height, the canvas height is the 1200 of sizeDelta, and that
            // is the figure the expected scale comes from.
            canvas.AddComponent<UnityEngine.UI.AspectRatioFitter>().aspectMode = UnityEngine.UI.AspectRatioFitter.AspectMode.WidthControlsHeight;
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(720, 1200);
            var page = new GameObject("HomePage", typeof(RectTransform));
            page.transform.SetParent(canvas.transform);
            var aspect = page.AddComponent<AspectGameObject>();
            aspect.MinYSize = 1000;

            // Its own Start (SelfRatio) and the home page's Start both fit it.
            aspect.OnChangeRatio();
            aspect.OnChangeRatio();

            // 1200 / 1000 = 1.2 is the parent's height over MinYSize. It is checked on both axes
            // to three places, so a second fit must leave 1.2 and not compound it to 1.44.
            Assert.Equal(1.2f, page.transform.localScale.y, 3);
            Assert.Equal(1.2f, page.transform.localScale.x, 3);
        }
    }
}
