/*
 * The first two tests run inside HeroGame; the first is given the exchange request's name. The
 * third builds its own world through SocialSupport, in order: the server answer, login, a simple
 * layer, master and user rows, then the common scene with the dungeon loader. The common exchange
 * test instantiates the prefab with a new view model, reads each pack's Number text through
 * Counts, and catches the OpenScreenCommand that an exchange publishes to read the hero it
 * carries. The event tests drive the view model alone, reloading it and polling until its current
 * equip pack is set.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The dungeon exchanges: the common one lists the dungeon setting's packs by tab, each counting
    // the user's common points against its cost, and an exchange shows what it gave and the points
    // left; the event one lists the packs of the event dungeons open now, counting their event
    // points, and leaves out a pack whose limit is used up; too few points is the server's answer,
    // whose message shows.
    [Collection("Engine")]
    public class DungeonExchangeTests
    {
        [Fact]
        public void TheCommonExchangeCountsThePointsOfEachPackAndAnExchangeShowsTheHeroAndThePointsLeft()
        {
            using (new HeroGame("ADVENTURE_DUNGEON_COMMON_EXCHANGE"))
            {
                var exchange = MVVMKernelExtensions.CreateViewModel<DungeonCommonExchangeViewModel>();
                var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("DungeonCommonExchange"), exchange);
                // Two hero packs plus a current pack mean the view model has loaded and selected
                // one.
                TestSupport.RunUntil(() => Counts(view, "HeroPacksParent").Length == 2 && exchange.CurrentHeroPack != null);
                // Each count is the user's 120 common points over that pack's cost, here 100 and
                // 300.
                Assert.Equal(new[] { "120/100", "120/300" }, Counts(view, "HeroPacksParent"));
                Assert.Equal(new[] { "120/50" }, Counts(view, "EquipPacksParent"));
                Assert.Equal("Aria", exchange.CurrentHeroPack.Name);
                // The detail shows Aria's stats: HP, attack, defence, speed.
                TestSupport.RunUntil(() => view.transform.Find("PanelHeroDetail/HeroDetail/StatValues").GetComponent<Text>().text == "500\n120\n80\n110");

                OpenScreenCommand shown = null;
                using (uFrame.Kernel.uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(e => shown = e))
                {
                    TestSupport.Tap(view, "ButtonExchange");
                    TestSupport.RunUntil(() => shown != null);
                }
                var hero = MVVMKernelExtensions.CreateViewModel<ShowNewHeroViewModel>();
                // OnCreatedViewModel is run by hand on a new view model to read the hero the
                // command carries.
                shown.OnCreatedViewModel(hero);
                Assert.Equal(2501, hero.UserHero.MasterId);
                // The points drop from 120 to 20, so Aria's pack cost 100. Both hero counts show
                // the new total against their own costs.
                TestSupport.RunUntil(() => Counts(view, "HeroPacksParent").SequenceEqual(new[] { "20/100", "20/300" }));
            }
        }

        [Fact]
        public void TheEventExchangeCountsTheDungeonsEventPointsAndLeavesOutAPackWhoseLimitIsUsedUp()
        {
            using (new HeroGame())
            {
                // The hero pack may be exchanged once, and has been; the equip pack has no limit.
                SocialSupport.PutUser(@"{ ""UserDungeonExchangeItem"": {
                    ""1"": { ""_id"": 1, ""dungeonId"": 2803, ""exchangeItemId"": ""2803a"", ""timesTotal"": 1 },
                    ""2"": { ""_id"": 2, ""dungeonId"": 2803, ""exchangeItemId"": ""2803b"", ""timesTotal"": 5 } } }");
                var exchange = MVVMKernelExtensions.CreateViewModel<DungeonEventExchangeViewModel>();
                exchange.ExecuteReloadDungeonEventExchange();
                TestSupport.RunUntil(() => exchange.CurrentEquipPack != null);

                // With 2803a used up no hero pack is left, while 2803b, already taken 5 times, is
                // still listed with that count.
                Assert.Empty(exchange.HeroPacks);
                Assert.Equal("2803b", exchange.EquipPacks.Single().ExchangeItem.Id);
                Assert.Equal("2803c", exchange.AvatarPacks.Single().ExchangeItem.Id);
                // The pack's Dungeon is the master dungeon 2803, whose event points are counted.
                Assert.Equal(50, exchange.EquipPacks.Single().Dungeon.EventPoint);
                Assert.Equal(5, exchange.EquipPacks.Single().UserExchangeItem.TimesTotal);
                Assert.Equal(2332, exchange.CurrentAvatar.MasterHeroSkin.Id);
            }
        }

        [Fact]
        public void TooFewEventPointsIsTheServersAnswerAndItsMessageShows()
        {
            // The event exchange request is answered with a status alone, and the game maps it to
            // a localized message.
            using (var game = new SocialSupport(("ADVENTURE_DUNGEON_EVENT_EXCHANGE", @"{ ""status"": 2015 }")))
            {
                game.Login();
                SocialSupport.AddSimpleLayer();
                SocialSupport.PutMaster(
                    @"{ ""type"": ""MasterSettingUser"", ""data"": { ""id"": 1, ""DefaultEquipSlot"": 50 } }",
                    @"{ ""type"": ""MasterDungeon"", ""data"": { ""id"": 2803, ""Name"": ""Goblin festival"", ""Type"": 1, ""FromDate"": 0, ""ToDate"": 4102444800000, ""Schedules"": [],
                        ""ExchangeItems"": [ { ""Id"": ""2803b"", ""Type"": 1, ""ItemId"": 2402, ""Number"": 20 } ] } }");
                // The user holds 5 event points in dungeon 2803. The refusal comes from the
                // server's status, not from a check in the view model.
                SocialSupport.PutUser(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1 } }, ""UserDungeon"": { ""2803"": { ""_id"": 2803, ""masterId"": 2803, ""eventPoint"": 5, ""dungeonSchedules"": [] } } }");
                CommonScene.Build(typeof(DungeonSubSystemLoader));

                var exchange = MVVMKernelExtensions.CreateViewModel<DungeonEventExchangeViewModel>();
                exchange.ExecuteReloadDungeonEventExchange();
                TestSupport.RunUntil(() => exchange.CurrentEquipPack != null);
                // CurrentType picks the equip tab, so the exchange uses the current equip pack set
                // by the reload.
                exchange.CurrentType = RewardType.Equip;
                exchange.ExecuteExchangeDungeonEventPack();
                TestSupport.RunUntil(() => SocialSupport.Message() != null);
                Assert.Equal(Localize.Get("STATUS_CODE_ADVENTURE_NOT_ENOUGH_EVENT_POINT"), SocialSupport.Message());
            }
        }

        /// <summary>
        /// Reads the Number text of each pack view under the named parent, in hierarchy order.
        /// </summary>
        private static string[] Counts(Component view, string parent)
        {
            return view.transform.Find(parent).GetComponentsInChildren<DungeonExchangePackView>()
                .Select(p => p.transform.Find("Number").GetComponent<Text>().text).ToArray();
        }
    }
}
