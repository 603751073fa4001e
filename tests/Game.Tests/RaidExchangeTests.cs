/*
 * Tests the raid exchange popup and view model, on a HeroGame's data or on rows put here. The
 * first two tests open it through OpenDialog on a built common scene and wait for two pack views.
 * The first then taps a pack's exchange, catches the reward popup, and closes both popups in turn.
 * The third reloads the view model twice to check the packs are kept. The last answers
 * RAID_EXCHANGE with status 1802 and checks the localized message. Packs and Scales read the shown
 * pack views and the raid item count.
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
    // The raid exchange: its news banner opens it as a popup of its own, which lists the raid items
    // the user holds and a pack for each exchange of the raid setting (its reward drawn from the
    // exchange's package, once, its equipment shown); a pack's exchange shows what it gave and the
    // items left, and its close closes it. Too few raid items is the server's answer, whose message
    // shows.
    [Collection("Engine")]
    public class RaidExchangeTests
    {
        [Fact]
        public void ItsBannerOpensItAndAnExchangeShowsTheRewardAndTheItemsLeftAndItsCloseClosesIt()
        {
            using (new HeroGame("RAID_EXCHANGE"))
            {
                var layers = CommonScene.Build();
                MonsterSingleton.OpenDialog("RaidExchangeViewModel");
                // Both the exchange view and its two filled packs must be present before they are
                // read.
                TestSupport.RunUntil(() => CommonScene.Shown<RaidExchangeView>() != null && Packs().Length == 2);
                var view = CommonScene.Shown<RaidExchangeView>();
                Assert.Equal(new[] { "Scale armor", "Dragon sword" }, Packs().Select(p => p.LbName.text));
                // The user holds 12 raid items before any exchange.
                Assert.Equal("12", Scales(view));

                OpenPopupCommand shown = null;
                // Subscribed only around the tap, catching the reward popup the exchange opens.
                using (uFrame.Kernel.uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(e => shown = e))
                {
                    TestSupport.Tap(Packs()[0], "ButtonExchange");
                    TestSupport.RunUntil(() => shown != null);
                }
                var rewards = MVVMKernelExtensions.CreateViewModel<ShowMultipleRewardViewModel>();
                // The popup's callback fills a fresh view model with the rewards, read here rather
                // than through the shown view.
                shown.OnCreatedViewModel(rewards);
                // The armor pack's package gives equipment 2403.
                Assert.Equal(2403, ((UserEquip)rewards.ListRewardData.Single().Reward).MasterId);
                // 12 − 10 = 2: the armor pack's SourceNumber of 10 is taken from the 12 held, and
                // the reward popup must be the current one.
                TestSupport.RunUntil(() => Scales(view) == "2" && layers.CurrentPopup == typeof(ShowMultipleRewardViewModel));

                TestSupport.Tap(CommonScene.Shown<ShowMultipleRewardView>(), "ButtonOk");
                // OK closes the reward popup, making the exchange popup current again.
                TestSupport.RunUntil(() => layers.CurrentPopup == typeof(RaidExchangeViewModel));
                TestSupport.Tap(view, "ButtonClose");
                TestSupport.RunUntil(() => layers.CurrentPopup == null);
            }
        }

        [Fact]
        public void EachPackShowsItsEquipmentsNameAndRarity()
        {
            using (new HeroGame())
            {
                CommonScene.Build();
                MonsterSingleton.OpenDialog("RaidExchangeViewModel");
                // Waits until each pack also has its equipment view, not just the pack itself.
                TestSupport.RunUntil(() => Packs().Length == 2 && Packs().All(p => p.GetComponentInChildren<MasterEquipView>() != null));
                var equips = Packs().Select(p => p.GetComponentInChildren<MasterEquipView>()).ToArray();
                Assert.Equal(new[] { "Leather Armor", "Great Sword" }, equips.Select(e => e.transform.Find("Name").GetComponent<Text>().text));
                Assert.Equal(new[] { RarityType.One, RarityType.Five }, equips.Select(e => e.MasterEquip.Rarity));
            }
        }

        [Fact]
        public void EachPackIsItsExchangesRewardAndTheyAreDrawnOnlyOnce()
        {
            using (new HeroGame())
            {
                var exchange = MVVMKernelExtensions.CreateViewModel<RaidExchangeViewModel>();
                exchange.ExecuteReloadRaidExchange();
                TestSupport.RunUntil(() => exchange.ExchangePacks.Count == 2);
                var armor = exchange.ExchangePacks[0];
                // Pack 0 is exchange 2801, whose package 2806 yields item 2403 at a cost of 10
                // raid items.
                Assert.Equal(2801, armor.Pack.ItemExchangeId);
                Assert.Equal(2806, armor.Pack.ItemPackageId);
                Assert.Equal(2403, armor.Pack.Reward.ItemId);
                Assert.Equal(10, armor.Pack.SourceNumber);
                Assert.Equal(2403, armor.Equip.MasterEquip.Id);

                // Shown again: the raid items counted anew, the same packs.
                exchange.ExecuteReloadRaidExchange();
                // Waits on the raid item list that the second reload builds again.
                TestSupport.RunUntil(() => exchange.DragonItems.Count == 1);
                // The same instance: the second reload keeps the packs rather than drawing their
                // rewards again.
                Assert.Same(armor, exchange.ExchangePacks[0]);
                Assert.Equal(12, exchange.DragonItems.Single().UserMisc.Quantity);
            }
        }

        [Fact]
        public void TooFewRaidItemsIsTheServersAnswerAndItsMessageShows()
        {
            // The answer is status 1802 alone; the test expects the STATUS_CODE_MISC_NOT_ENOUGH
            // text to show.
            using (var game = new SocialSupport(("RAID_EXCHANGE", @"{ ""status"": 1802 }")))
            {
                game.Login();
                SocialSupport.AddSimpleLayer();
                // One exchange, 2802, costing 30 of item 2801 for package 2807; the user record
                // put next holds only UserInfo.
                SocialSupport.PutMaster(
                    @"{ ""type"": ""MasterSettingUser"", ""data"": { ""id"": 1, ""DefaultEquipSlot"": 50 } }",
                    @"{ ""type"": ""MasterSettingRaid"", ""data"": { ""id"": 1, ""Exchanges"": [ 2802 ] } }",
                    @"{ ""type"": ""MasterItemExchange"", ""data"": { ""id"": 2802, ""Name"": ""Dragon sword"", ""SourceId"": 2801, ""SourceNumber"": 30, ""DestId"": 2807 } }",
                    @"{ ""type"": ""MasterRewardPackage"", ""data"": { ""id"": 2807, ""Rewards"": [ { ""Type"": 1, ""ItemId"": 2404, ""Number"": 1 } ] } }");
                SocialSupport.PutUser(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1 } } }");
                CommonScene.Build(typeof(RaidBossSubSystemLoader));

                var exchange = MVVMKernelExtensions.CreateViewModel<RaidExchangeViewModel>();
                exchange.ExecuteReloadRaidExchange();
                TestSupport.RunUntil(() => exchange.ExchangePacks.Count == 1);
                // The exchange is sent straight from the view model, with no view.
                exchange.ExecuteExchangeRaidPack(exchange.ExchangePacks[0]);
                TestSupport.RunUntil(() => SocialSupport.Message() != null);
                Assert.Equal(Localize.Get("STATUS_CODE_MISC_NOT_ENOUGH"), SocialSupport.Message());
            }
        }

        /// <summary>
        /// FindObjectsOfType searches the whole scene; only active, enabled pack views with a bound
        /// pack are kept.
        /// </summary>
        private static RaidExchangePackView[] Packs()
        {
            return UnityEngine.Object.FindObjectsOfType<RaidExchangePackView>().Where(p => p.isActiveAndEnabled && p.RaidExchangePack != null).ToArray();
        }

        /// <summary>
        /// The raid item count as the text of the first UserMiscView under the view.
        /// </summary>
        private static string Scales(Component view)
        {
            return view.GetComponentInChildren<UserMiscView>().LbNumber.text;
        }
    }
}
