using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The shop menu's prefab on the shop rows of the master data, against the in-process server
    // stand-in: a gold pack bought with rubies after the confirm, and one the user can't pay for,
    // which offers the shop navigator on the ruby tab.
    [Collection("Engine")]
    public class ShopMenuBuyTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public ShopMenuBuyTests()
        {
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "subcmd"));
            File.WriteAllText(Path.Combine(_dir, "bodies", "subcmd", "SHOP_BUY.json"),
                "{\"userContext\":{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1500,\"freeRuby\":50}}},\"deleteMap\":{}}}");
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_dir, "player"));
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "player", "db"));
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Service.ReleaseInstances();
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Service.ReleaseInstances();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void AGoldPackIsBoughtAfterTheConfirmAndOneTooDearOffersTheRubyTab()
        {
            bool ready = false;
            new StartupRequest().Request<StartupResponse>(r => ready = true, e => Assert.Fail("startup " + e));
            TestSupport.RunUntil(() => ready);
            ready = false;
            Service<UserMetaService>.Instance.Login(string.Empty, (nickname, email) => ready = true, e => Assert.Fail("login " + e));
            TestSupport.RunUntil(() => ready);
            ready = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            batch.Put(new MasterShopPackage { Id = 2501, Title = "Gold pack", Priority = 1, Tab = ShopTabType.Gold, RubyPrice = 50, Filters = new List<long>(), Tickets = new List<CommonItem>() });
            batch.Put(new MasterShopPackage { Id = 2502, Title = "Gold chest", Priority = 2, Tab = ShopTabType.Gold, RubyPrice = 5000, Filters = new List<long>(), Tickets = new List<CommonItem>() });
            batch.Execute(() => ready = true);
            TestSupport.RunUntil(() => ready);
            ready = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"userContext\":{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000,\"freeRuby\":100}}}},\"body\":{}}", r => ready = true);
            TestSupport.RunUntil(() => ready);

            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<ShopSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
            var shop = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("ShopMenu"), MVVMKernelExtensions.CreateViewModel<ShopMenuViewModel>());
            EngineLoop.RunFrames(3);
            Assert.True(EventSystem.Tap(shop.transform.Find("Tabs").GetChild(1).gameObject));
            EngineLoop.RunFrames(8);
            var packs = shop.transform.Find("GoldScrollView/Content");
            Assert.Equal(2, packs.childCount);

            OpenConfirmPopupCommand confirm = null;
            OpenPopupCommand navigator = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenConfirmPopupCommand>().Subscribe(c => confirm = c))
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => navigator = c))
            {
                Assert.True(EventSystem.Tap(packs.GetChild(0).gameObject));
                confirm.CallbackYes();
                TestSupport.RunUntil(() => Service<UserMoneyService>.Instance.GetUserMoney().Gold == 1500);
                Assert.Equal(50, Service<UserMoneyService>.Instance.GetUserMoney().Ruby);
                EngineLoop.RunFrames(8);

                Assert.True(EventSystem.Tap(packs.GetChild(1).gameObject));
            }

            Assert.Equal(typeof(ShopNavigatorViewModel), navigator.ContentType);
            var offer = MVVMKernelExtensions.CreateViewModel<ShopNavigatorViewModel>();
            navigator.BeforeShow(offer);
            Assert.Equal("NotEnoughRubyTitle", offer.Title);
            Assert.Equal(new KeyValuePair<bool, ShopTabType>(true, ShopTabType.Ruby), offer.CheckGotoShop());
        }
    }
}
