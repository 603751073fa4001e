/*
 * Tests the shop's user flows end to end on their prefabs, against a local HTTP server whose
 * replies to the purchase subcommands are JSON files written under a temporary folder. The
 * constructor starts that server, points GAME_SERVER_URL at it, logs in and seeds money and user
 * info. It then builds the audio manager and a uFrame kernel with the shop-related subsystem
 * loaders, and records every open-screen, open-popup, confirm and close-popup command in _opened.
 * Tests put master rows with Master, instantiate prefabs with Show and tap or drag through
 * EventSystem. They then act as the layer themselves, taking recorded commands and calling their
 * BeforeShow, AfterShow, CallbackYes or AfterClose on view models they create.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The shop's jobs on their prefabs, against the in-process server stand-in with the user logged
    // in: the shop menu, gacha, the guerrilla shop, the pass bonus at home and the shop navigator.
    [Collection("Engine")]
    public class ShopJobTests : IDisposable
    {
        /// <summary>
        /// A folder unique to each test instance (the "N" format gives 32 hex digits without
        /// hyphens); it holds the server's reply bodies and the player's data and is deleted
        /// recursively in Dispose.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;
        /// <summary>
        /// Commands in the order they were published; Opened and the OfType lookups take the last
        /// match, so later openings win.
        /// </summary>
        private readonly List<object> _opened = new List<object>();
        /// <summary>
        /// Disposed first in Dispose, so a later test's kernel events cannot add to this instance's
        /// list.
        /// </summary>
        private readonly List<IDisposable> _listening = new List<IDisposable>();

        public ShopJobTests()
        {
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            // The server answers a subcommand with the file bodies/subcmd/<SubCmd>.json, so these
            // replies must be written before the first purchase request.
            var bodies = Path.Combine(_dir, "bodies", "subcmd");
            Directory.CreateDirectory(bodies);
            // From the seeded 1000 gold and 100 rubies this reply means +500 gold and -50 rubies,
            // the 50-ruby pack's price; the gold-pack test waits for Gold == 1500.
            File.WriteAllText(Path.Combine(bodies, "SHOP_BUY.json"), "{" + Context("\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1500,\"freeRuby\":50}}") + "}");
            // Gold 1000 becomes 500, the gold crate's price, while rubies stay at 100.
            File.WriteAllText(Path.Combine(bodies, "SHOP_GUERRILLA_BUY.json"), "{" + Context("\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":500,\"freeRuby\":100}}") + "}");
            // Rubies 100 become 70, the single draw's price of 30, and hero record 7 with masterId
            // 2501 is added, matching the MasterHero row the gacha test puts.
            File.WriteAllText(Path.Combine(bodies, "GACHA_BUY.json"), "{\"userHeroIds\":[7],\"userEquipIds\":[]," + Context(
                "\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000,\"freeRuby\":70}},\"UserHero\":{\"7\":{\"_id\":7,\"masterId\":2501,\"level\":1,\"rarity\":3}}") + "}");
            // Set before NewGame and Login so the client's requests reach this port.
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            TestSupport.NewGame(Path.Combine(_dir, "player"));

            TestSupport.Login();
            // The baseline every test compares with: 1000 gold and 100 rubies.
            Apply("\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000,\"freeRuby\":100}},\"UserInfo\":{\"1\":{\"_id\":1,\"level\":1,\"stamina\":50,\"maxStamina\":50}}");

            // The title scene's audio manager, which the screens play their sounds through.
            var audio = new GameObject("AudioManager");
            // The object is inactive while the component is added, so Unity defers its Awake and
            // OnEnable until SetActive(true), by which time Mixer is already set.
            audio.SetActive(false);
            audio.AddComponent<AudioManager>().Mixer = new UnityEngine.Audio.AudioMixer();
            audio.SetActive(true);
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<ShopSubSystemLoader>();
            kernel.AddComponent<AnimationSubSystemLoader>();
            kernel.AddComponent<HeroBoxSubSystemLoader>();
            kernel.AddComponent<PassBonusSubSystemLoader>();
            // The subsystem loaders finish asynchronously; EventAggregator is only used once the
            // kernel reports loaded.
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
            _listening.Add(uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => _opened.Add(c)));
            _listening.Add(uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => _opened.Add(c)));
            _listening.Add(uFrameKernel.EventAggregator.GetEvent<OpenConfirmPopupCommand>().Subscribe(c => _opened.Add(c)));
            _listening.Add(uFrameKernel.EventAggregator.GetEvent<ClosePopupCommand>().Subscribe(c => _opened.Add(c)));
        }

        public void Dispose()
        {
            _listening.ForEach(l => l.Dispose());
            // Closes the socket Login opened, before the server it talks to is stopped.
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            TestSupport.EndGame();
            // Blocks until the server has stopped, so the folder it serves from can then be
            // deleted.
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        /// <summary>A userContext inserting or updating the given records.</summary>
        private static string Context(string inserts)
        {
            // Returns a property fragment that callers wrap in braces; for example
            // Context("\"A\":{}") yields
            // "userContext":{"insertOrUpdateMap":{"A":{}},"deleteMap":{}}.
            return "\"userContext\":{\"insertOrUpdateMap\":{" + inserts + "},\"deleteMap\":{}}";
        }

        /// <summary>The user's records, applied as a reply's userContext is.</summary>
        private static void Apply(string inserts)
        {
            bool done = false;
            // Wrapped in a status-200 reply with an empty body, so the game's own reply parser
            // stores the records; its callback flips done.
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200," + Context(inserts) + ",\"body\":{}}", r => done = true);
            // Pumps the engine until the parse callback has run.
            TestSupport.RunUntil(() => done);
        }

        /// <summary>Master rows as the master data sync stores them: (type, id, JSON of the row).</summary>
        private static void Master(params (string Type, long Id, string Json)[] rows)
        {
            bool done = false;
            var data = DataService<long, MasterData>.Instance;
            // All rows are put in one transaction; each Put's callback is ignored and only
            // EndTransaction's completion ends the wait. A row whose JSON is not an object fails
            // the cast.
            data.BeginTransaction();
            foreach (var row in rows)
                data.Put(row.Type, row.Id, (Dictionary<string, object>)MiniJSON.Json.Deserialize(row.Json), o => { });
            data.EndTransaction(() => done = true);
            TestSupport.RunUntil(() => done);
        }

        private static ViewBase Show<TViewModel>(string prefab, TViewModel model) where TViewModel : uFrame.MVVM.ViewModels.ViewModel
        {
            // Each call builds its own layer with a canvas and an orthographic camera to host the
            // view.
            var layer = new GameObject("Layer");
            var camera = new GameObject("Camera").AddComponent<Camera>();
            camera.orthographic = true;
            layer.AddComponent<Canvas>().worldCamera = camera;
            // Visible is set before instantiation, so the view binds to a visible model.
            model.Visible = true;
            return layer.transform.InstantiateView(Resources.Load<GameObject>(prefab), model);
        }

        private static void Tap(Component view, string path)
        {
            // Runs frames before tapping so a view instantiated just before has time to build.
            EngineLoop.RunFrames(8);
            // Find gives null for a missing path, which throws here; a failed tap reports the path
            // as the message.
            Assert.True(EventSystem.Tap(view.transform.Find(path).gameObject), path);
        }

        /// <summary>The last screen or popup of that view model opened.</summary>
        private OpenLayerCommand Opened(Type contentType)
        {
            return _opened.OfType<OpenLayerCommand>().LastOrDefault(c => c.ContentType == contentType);
        }

        /// <summary>
        /// Read afresh on each access, so RunUntil(() =&gt; Gold == ...) polls the current money.
        /// </summary>
        private static long Gold => Service<UserMoneyService>.Instance.GetUserMoney().Gold;

        [Fact]
        public void AGoldPackIsBoughtAfterTheConfirmAndOneTooDearOffersTheRubyTab()
        {
            // Two packs on tab 1: 2501 costs 50 rubies, affordable with 100, and 2502 costs 5000,
            // which is not.
            Master(("MasterShopPackage", 2501, "{\"id\":2501,\"Title\":\"Gold pack\",\"Priority\":1,\"Tab\":1,\"RubyPrice\":50,\"Filters\":[],\"Tickets\":[]}"),
                   ("MasterShopPackage", 2502, "{\"id\":2502,\"Title\":\"Gold chest\",\"Priority\":2,\"Tab\":1,\"RubyPrice\":5000,\"Filters\":[],\"Tickets\":[]}"));
            var shop = Show("ShopMenu", MVVMKernelExtensions.CreateViewModel<ShopMenuViewModel>());
            EngineLoop.RunFrames(3);
            // The second tab; its list is then expected to hold both tab-1 packs.
            Assert.True(EventSystem.Tap(shop.transform.Find("Tabs").GetChild(1).gameObject));
            EngineLoop.RunFrames(8);
            var packs = shop.transform.Find("GoldScrollView/Content");
            Assert.Equal(2, packs.childCount);

            Assert.True(EventSystem.Tap(packs.GetChild(0).gameObject));
            // The tap raises a confirm popup; the test answers yes by calling the last recorded
            // confirm's CallbackYes.
            _opened.OfType<OpenConfirmPopupCommand>().Last().CallbackYes();
            // Waits for the SHOP_BUY reply to be applied: gold 1000 to 1500, rubies 100 to 50.
            TestSupport.RunUntil(() => Gold == 1500);
            Assert.Equal(50, Service<UserMoneyService>.Instance.GetUserMoney().Ruby);

            EngineLoop.RunFrames(8);
            // 5000 rubies against the 50 left, so the shop navigator is opened instead of a
            // confirm.
            Assert.True(EventSystem.Tap(packs.GetChild(1).gameObject));
            var offer = MVVMKernelExtensions.CreateViewModel<ShopNavigatorViewModel>();
            // BeforeShow fills the new view model from the recorded command, as the layer would
            // before showing it.
            Opened(typeof(ShopNavigatorViewModel)).BeforeShow(offer);
            Assert.Equal("NotEnoughRubyTitle", offer.Title);
            // The navigator's OK is expected to lead to the shop on its ruby tab.
            Assert.Equal(new KeyValuePair<bool, ShopTabType>(true, ShopTabType.Ruby), offer.CheckGotoShop());
        }

        [Fact]
        public void AGachaDrawShowsTheNewHeroOnceTheDoorsAreDraggedOpenAndTheTenDrawIsTooDear()
        {
            // One campaign price, inactive and zero, reused for every campaign field of both
            // gachas.
            const string price = "{\"Active\":false,\"StartTime\":\"0\",\"EndTime\":\"0\",\"Price\":0,\"Times\":0}";
            // Group 2501 lists a single draw (2501, 30 rubies) and a 10-draw batch (2503, 3000
            // rubies); with 100 rubies only the first is affordable. The hero stat row supplies
            // the name and nickname asserted later.
            Master(("MasterGachaGroup", 2501, "{\"id\":2501,\"Priority\":1,\"Gachas\":[2501,2503],\"Type\":0,\"StartDate\":0,\"EndDate\":4102444800000,\"Items\":[]}"),
                   ("MasterGacha", 2501, "{\"id\":2501,\"GachaType\":0,\"PayType\":2,\"Price\":30,\"CampaignType\":1,\"FirstTimePrice\":" + price + ",\"DiscountPrice\":" + price + ",\"LimitedTimePrice\":" + price + "}"),
                   ("MasterGacha", 2503, "{\"id\":2503,\"GachaType\":0,\"PayType\":2,\"IsBatch\":true,\"BatchQuantity\":10,\"Price\":3000,\"CampaignType\":1,\"FirstTimePrice\":" + price + ",\"DiscountPrice\":" + price + ",\"LimitedTimePrice\":" + price + "}"),
                   ("MasterHero", 2501, "{\"id\":2501,\"Name\":\"Aria\",\"Stats\":[2501]}"),
                   ("MasterHeroStat", 2501, "{\"id\":2501,\"Name\":\"Aria\",\"NickName\":\"The Swift\",\"Rarity\":3,\"MinHp\":500,\"MinAtk\":120,\"MinDef\":80,\"Speed\":110,\"SkillsActive\":[],\"SkillsPassive\":[],\"Skins\":[]}"),
                   ("MasterSettingScreen", 1, "{\"id\":1,\"ScreenSettings\":[],\"CharacterSettings\":[]}"),
                   ("MasterSettingTutorial", 1, "{\"id\":1,\"GachaGroup\":0}"),
                   ("MasterSettingUser", 1, "{\"id\":1,\"DefaultHeroSlot\":50,\"DefaultEquipSlot\":50,\"DefaultHeroMaterialSlot\":50}"));
            var gacha = MVVMKernelExtensions.CreateViewModel<GachaViewModel>();
            var screen = Show("Gacha", gacha);
            // The packs load asynchronously; both must be present before tapping.
            TestSupport.RunUntil(() => gacha.Packs.Count == 2);

            EngineLoop.RunFrames(8);
            // The first pack's tap opens the result screen; the test shows its prefab and runs the
            // recorded command's BeforeShow and AfterShow on it.
            Assert.True(EventSystem.Tap(screen.transform.Find("RootPacks").GetChild(0).gameObject));
            var result = MVVMKernelExtensions.CreateViewModel<GachaResultViewModel>();
            var resultView = Show("GachaResult", result);
            var draw = Opened(typeof(GachaResultViewModel));
            draw.BeforeShow(result);
            draw.AfterShow(result);
            // Confirming the draw sends GACHA_BUY; its reply lowers rubies to 70 and adds hero 7.
            Tap(resultView, "PanelConfirm/BtnYes");
            TestSupport.RunUntil(() => result.GachaAnimation.GachaHero.ShowAnim);
            Assert.Equal(70, Service<UserMoneyService>.Instance.GetUserMoney().Ruby);

            // Dragging the left door 300 units left opens the doors, after which the state is
            // expected to reach Result.
            Assert.True(EventSystem.Drag(resultView.GetComponentInChildren<GachaHeroAnimView>().LeftDoorTrans.gameObject, new Vector2(-300, 0)));
            TestSupport.RunUntil(() => result.State == GachaResultStep.Result);
            // Name comes from the stat row's Name and Description from its NickName.
            Assert.Equal("Aria", result.GachaAnimation.GachaNewHero.Name);
            Assert.Equal("The Swift", result.GachaAnimation.GachaNewHero.Description);

            EngineLoop.RunFrames(8);
            // The 10-draw costs 3000 against the 70 rubies left, so the navigator opens.
            Assert.True(EventSystem.Tap(screen.transform.Find("RootPacks").GetChild(1).gameObject));
            var offer = MVVMKernelExtensions.CreateViewModel<ShopNavigatorViewModel>();
            Opened(typeof(ShopNavigatorViewModel)).BeforeShow(offer);
            Assert.Equal("NotEnoughRubyTitle", offer.Title);
        }

        [Fact]
        public void TheNewHerosTitleIsHiddenUntilTheDrawnHeroIsNew()
        {
            var hero = MVVMKernelExtensions.CreateViewModel<GachaNewHeroAnimViewModel>();
            // The new-hero template nested inside the GachaResult prefab, instantiated on its own.
            var template = Resources.Load<GameObject>("GachaResult").transform.Find("Templates/GachaAnimation/Templates/GachaNewHeroAnim").gameObject;
            var view = new GameObject("Layer").transform.InstantiateView(template, hero);
            var title = view.transform.Find("TxtTitle").gameObject;
            Assert.False(title.activeSelf);

            hero.IsNew = true;
            // No frames run between setting IsNew and this check, so the binding must apply at
            // once.
            Assert.True(title.activeSelf);
        }

        [Fact]
        public void TheGuerrillaHeroOpensItsShopWhereGoldBuysAndRubiesFallShort()
        {
            Apply("\"UserTutorial\":{\"2502\":{\"_id\":2502,\"tutorialDefine\":15,\"status\":\"Finished\"}}");
            // Item 2501 costs 500 gold, affordable with 1000; item 2502 costs 900 rubies, not
            // affordable with 100.
            Master(("MasterGuerrillaShop", 2501, "{\"id\":2501,\"StartTime\":0,\"EndTime\":4102444800000,\"Avatar\":{\"ResourceId\":0},\"CharacterSerif\":[],\"Items\":[2501,2502]}"),
                   ("MasterGuerrillaShopItem", 2501, "{\"id\":2501,\"Title\":\"Gold crate\",\"Priority\":1,\"CurrencyType\":3,\"GoldPrice\":500,\"Filters\":[]}"),
                   ("MasterGuerrillaShopItem", 2502, "{\"id\":2502,\"Title\":\"Ruby crate\",\"Priority\":2,\"CurrencyType\":2,\"RubyPrice\":900,\"Filters\":[]}"));
            var page = (HomePageView)Show("HomePage", MVVMKernelExtensions.CreateViewModel<HomePageViewModel>());
            page.ShowGuerrillaHero();
            EngineLoop.RunFrames(20);
            // The tap's result is not asserted; the check below that the guerrilla shop was opened
            // is what proves it.
            EventSystem.Tap(page.GetComponentInChildren<HeroHomePageView>().ClickRegion.gameObject);
            Assert.NotNull(Opened(typeof(GuerrillaShopViewModel)));

            var shop = Show("GuerrillaShop", MVVMKernelExtensions.CreateViewModel<GuerrillaShopViewModel>());
            EngineLoop.RunFrames(8);
            var items = shop.transform.Find("ScrollList/Content");
            Assert.Equal(2, items.childCount);
            Assert.True(EventSystem.Tap(items.GetChild(0).gameObject));
            _opened.OfType<OpenConfirmPopupCommand>().Last().CallbackYes();
            // The SHOP_GUERRILLA_BUY reply sets gold to 500.
            TestSupport.RunUntil(() => Gold == 500);

            EngineLoop.RunFrames(8);
            Assert.True(EventSystem.Tap(items.GetChild(1).gameObject));
            var offer = MVVMKernelExtensions.CreateViewModel<ShopNavigatorViewModel>();
            Opened(typeof(ShopNavigatorViewModel)).BeforeShow(offer);
            Assert.Equal("NotEnoughRubyTitle", offer.Title);
        }

        [Fact]
        public void AtHomeTheDailyCheckOpensThePassRewardWhoseNextRewardThenClaimCloseIt()
        {
            // The same timestamp serves as the last login-bonus time and the pass's bought time.
            long now = TimeManager.CurrentTimeStamp();
            // A 7-day pass whose day-7 reward is package 2501 and whose other days use 2502; the
            // record's receivedRewardCount of 7 goes with the day-7 title checked below.
            Master(("MasterPassBonus", 2501, "{\"id\":2501,\"Title\":\"Week pass\",\"StartDate\":0,\"EndDate\":4102444800000,\"EffectDays\":7,\"DefaultRewardId\":2502,\"OverrideRewardList\":[{\"Day\":7,\"ItemId\":2501}]}"),
                   ("MasterRewardPackage", 2501, "{\"id\":2501,\"Rewards\":[{\"Type\":4,\"From\":300,\"To\":300},{\"Type\":5,\"From\":20,\"To\":20}]}"),
                   ("MasterSettingResource", 1, "{\"id\":1,\"Images\":[]}"));
            Apply("\"UserInfo\":{\"1\":{\"_id\":1,\"lastReceiveLoginBonus\":" + now + "}},"
                + "\"UserPassBonus\":{\"5\":{\"_id\":5,\"masterId\":2501,\"isBought\":true,\"boughtTime\":" + now + ",\"receivedRewardCount\":7}}");
            // The home check's answer said a pass reward was given today (hasPassBonus).
            Service<HomeService>.Instance.NewPassBonusRewardTime = now;
            // With these records the daily check is expected to open the pass reward popup.
            Service<DailyService>.Instance.CheckDaily(new CheckDailyCommand());
            Assert.NotNull(Opened(typeof(PassBonusRewardViewModel)));

            var reward = Show("PassBonusReward", MVVMKernelExtensions.CreateViewModel<PassBonusRewardViewModel>());
            Assert.Equal("7日目", reward.transform.Find("TmpTitle").GetComponent<TMPro.TextMeshProUGUI>().text);
            Tap(reward, "ButtonNext");
            // The first Next must not close the popup; the second closes it, exactly once, for
            // this view model.
            Assert.DoesNotContain(_opened, c => c is ClosePopupCommand);
            Tap(reward, "ButtonNext");
            Assert.Equal(typeof(PassBonusRewardViewModel), _opened.OfType<ClosePopupCommand>().Single().ContentType);
        }

        [Fact]
        public void TheShopNavigatorsOkOpensTheShopOnTheMissingMoneysTabAndCancelOnlyCloses()
        {
            var navigator = MVVMKernelExtensions.CreateViewModel<ShopNavigatorViewModel>();
            // Publishes the navigator's opening for missing gold; BeforeShow then fills the model
            // before the prefab is shown with it.
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            Opened(typeof(ShopNavigatorViewModel)).BeforeShow(navigator);
            var view = Show("ShopNavigator", navigator);
            Tap(view, "BtnYes");
            // Running the recorded close's AfterClose is what publishes the shop menu's opening,
            // with KeepPrevious set.
            _opened.OfType<ClosePopupCommand>().Last().AfterClose(navigator);
            var shop = (OpenScreenCommand)Opened(typeof(ShopMenuViewModel));
            Assert.True(shop.KeepPrevious);
            var tabs = new List<ShopTabType>();
            var shopMenu = MVVMKernelExtensions.CreateViewModel<ShopMenuViewModel>();
            // The subscription lasts only for AfterShow, which is expected to execute
            // ChangeShopTab once, with Gold.
            using (shopMenu.ChangeShopTab.Subscribe(c => tabs.Add(c.Argument)))
                shop.AfterShow(shopMenu);
            Assert.Equal(new[] { ShopTabType.Gold }, tabs);

            // Cleared so that Single and the null check below see only the second run's commands.
            _opened.Clear();
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Gold);
            Opened(typeof(ShopNavigatorViewModel)).BeforeShow(navigator);
            Tap(view, "BtnNo");
            _opened.OfType<ClosePopupCommand>().Single().AfterClose(navigator);
            // Cancel closes the navigator without opening the shop.
            Assert.Null(Opened(typeof(ShopMenuViewModel)));
        }
    }
}
