/*
 * Each test builds on EquipWorld: it writes master and user rows, logs in, builds the common scene
 * with the equip, hero box and strengthen loaders, and opens the expand screen through the
 * equipment menu. Taps drive the screens, and each wait pumps engine frames through
 * TestSupport.RunUntil until its condition holds. The HERO_EXPAND_EQUIP answer is written with
 * Answer before the tap that sends the request. Successes are counted by subscribing to
 * OpenRetryPopupCommand and matching the EQUIP_EXPAND_SUCCESS content.
 */
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // A hero's equipment slots expanded, from the equipment menu on the common scene's layer manager
    // (HeroExpandEquipController, the hero box's icons): expanding with no heroes chosen asks for
    // the material; a base hero and a material hero picked in the hero box price the expansion, the
    // confirm popup leads to the slot type's choice (sent once, though the popup reloads on each
    // show), and the server's answer opens the slot and takes the material hero and the rainbow away.
    [Collection("Engine")]
    public class HeroExpandEquipTests : EquipWorld
    {
        /// <summary>
        /// A locked slot with no equipment in it.
        /// </summary>
        private const string Locked = "{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"}";

        /// <summary>
        /// One UserHero entry keyed by its id: master 2401 at rarity 6, with six slots. Weapon and
        /// Armor are unlocked, the third is as given and the last three are locked. HeroEquips[2]
        /// is that third slot, so Hero(2401, Locked) leaves it locked and the answers' unlocked
        /// Weapon opens it.
        /// </summary>
        private static string Hero(long id, string third)
        {
            return "\"" + id + "\":{\"_id\":" + id + ",\"masterId\":2401,\"level\":1,\"rarity\":6,\"heroEquips\":[{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Weapon\"},"
                + "{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Armor\"}," + third + "," + Locked + "," + Locked + "," + Locked + "]}";
        }

        /// <summary>
        /// The icon count tells which list the hero box shows: two on the base tab, and one on the
        /// material tab once the base hero is taken out.
        /// </summary>
        private static HeroIconView[] Icons()
        {
            return CommonScene.Shown<HeroBoxView>().GetComponentsInChildren<HeroIconView>();
        }

        // Two rarity-six Knights, three rainbows, and the equipment menu's expand screen open.
        private static LayerManagerViewModel OpenExpandScreenOfTwoKnights()
        {
            ThreeEquips();
            Master<MasterHero>("{\"id\":2401,\"Name\":\"Knight\",\"SubType\":\"Physic\",\"Stats\":[2401]}");
            Master<MasterHeroStat>("{\"id\":2401,\"Name\":\"Knight\",\"Rarity\":6,\"MaxLevel\":50,\"Speed\":100,\"MinHp\":800,\"MaxHp\":2000,\"MinAtk\":150,\"MaxAtk\":400,"
                + "\"MinDef\":120,\"MaxDef\":300,\"SkillsActive\":[],\"SkillsPassive\":[],\"Skins\":[]}");
            Master<MasterMaterial>("{\"id\":2401,\"Name\":\"Rainbow\",\"Type\":\"Rainbow\"}");
            // The rarity 6 expansion costs one rainbow and 500 gold, the values the first test
            // reads back as RainbowPrice.NumRequest and Price.
            Master<MasterHeroStrengthen>("{\"id\":1,\"SpecialFactor\":1,\"ExpandConfigs\":[{\"Rarity\":6,\"Rainbow\":1,\"Gold\":500}]}");
            // Three rainbows; after the answer the quantity is 2, that is 3 minus the one spent.
            UserRows("{\"UserHero\":{" + Hero(2401, Locked) + "," + Hero(2402, Locked) + "},\"UserMaterial\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"quantity\":3}}}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(HeroBoxSubSystemLoader), typeof(StrengthenSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipExpand();
            // Waits both for the expand screen and for no screen transition to be in progress.
            TestSupport.RunUntil(() => CommonScene.Shown<HeroExpandEquipView>() != null && !layers.InProgressScreen);
            return layers;
        }

        [Fact]
        public void TheBaseHerosSlotOpensWithTheMaterialHeroAndARainbow()
        {
            OpenExpandScreenOfTwoKnights();
            var screen = CommonScene.Shown<HeroExpandEquipView>();
            var expand = screen.HeroExpandEquip;
            TestSupport.RunUntil(() => expand.CurrentTab == MenuTabType.BaseTab && Icons().Length == 2);

            Tap(screen, "ButtonExpand");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            // With neither hero chosen the expand button only shows this popup, and OK closes it
            // before the base hero is picked.
            Assert.Equal("SELECT_MATERIAL_HERO", CommonScene.Shown<RetryPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            Tap(CommonScene.Shown<RetryPopupSystemView>(), "OkButton");

            // The base hero, then the material tab's hero of the same master.
            Tap(Icons().First(i => i.HeroIcon.Hero.Id == 2401), ".");
            // Checked right after the tap, while the box reloads over later frames down to the one
            // remaining knight.
            Assert.Equal(MenuTabType.MaterialTab, expand.CurrentTab);
            TestSupport.RunUntil(() => Icons().Length == 1);
            Tap(Icons().Single(), ".");
            Assert.Equal(2402, expand.MaterialHero.Hero.Id);
            Assert.Equal(500m, expand.Price);
            Assert.Equal(1, expand.RainbowPrice.NumRequest);

            // The answer gives 2401 with its third slot unlocked as a Weapon, rainbows at 2, gold
            // at 500 (1000 from ThreeEquips minus the 500 price), and deletes 2402.
            Answer("HERO_EXPAND_EQUIP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserHero\":{" + Hero(2401, "{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Weapon\"}")
                + "},\"UserMaterial\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"quantity\":2}},\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":500}}},\"deleteMap\":{\"UserHero\":[2402]}}}");
            Tap(screen, "ButtonExpand");
            TestSupport.RunUntil(() => CommonScene.Shown<PopupHeroExpandEquipView>() != null);
            Tap(CommonScene.Shown<PopupHeroExpandEquipView>(), "ButtonYes");
            // The choice popup loads its slots over later frames; waiting for both keeps the tap
            // below from meeting an empty list.
            TestSupport.RunUntil(() => CommonScene.Shown<PopupConfirmExpandEquipView>() != null && CommonScene.Shown<PopupConfirmExpandEquipView>().GetComponentsInChildren<EquipTypeSlotView>().Length == 2);
            var slots = CommonScene.Shown<PopupConfirmExpandEquipView>().GetComponentsInChildren<EquipTypeSlotView>();
            Assert.Equal(new[] { EquipSlotType.Weapon, EquipSlotType.Armor }, slots.Select(t => t.EquipTypeSlot.TypeEquip));
            int successes = 0;
            using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => successes += c.Content == "EQUIP_EXPAND_SUCCESS" ? 1 : 0))
            {
                Tap(slots[0], ".");
                TestSupport.RunUntil(() => successes > 0);
                // Twenty more frames, about 200 ms, after the first success, so that a second
                // request's success would still be counted before the subscription is disposed.
                for (int i = 0; i < 20; i++) { EngineLoop.RunFrame(); System.Threading.Thread.Sleep(10); }
            }
            Assert.Equal(1, successes);

            var hero = DataService<long, UserData>.Instance.Get<UserHero>(2401);
            Assert.Equal(EquipInHeroType.UnLock, hero.HeroEquips[2].Type);
            // The material hero is gone once the answer's deleteMap is applied.
            Assert.Null(DataService<long, UserData>.Instance.Get<UserHero>(2402));
            Assert.Equal(2, Service<MaterialService>.Instance.Rainbow.Quantity);
        }

        [Fact]
        public void TheSlotTypePopupShownAgainSendsTheChosenTypeOnce()
        {
            var layers = OpenExpandScreenOfTwoKnights();
            var screen = CommonScene.Shown<HeroExpandEquipView>();
            TestSupport.RunUntil(() => Icons().Length == 2);
            Tap(Icons().First(i => i.HeroIcon.Hero.Id == 2401), ".");
            TestSupport.RunUntil(() => Icons().Length == 1);
            Tap(Icons().Single(), ".");

            // The slot type popup closed without a choice, then shown again with new slots, and
            // reloaded once more with the same ones.
            Func<PopupConfirmExpandEquipView> popup = () =>
            {
                // Each call taps Expand and Yes again and waits for the choice popup with both
                // slots loaded.
                Tap(screen, "ButtonExpand");
                TestSupport.RunUntil(() => CommonScene.Shown<PopupHeroExpandEquipView>() != null);
                Tap(CommonScene.Shown<PopupHeroExpandEquipView>(), "ButtonYes");
                TestSupport.RunUntil(() => layers.CurrentPopup == typeof(PopupConfirmExpandEquipViewModel) && CommonScene.Shown<PopupConfirmExpandEquipView>().GetComponentsInChildren<EquipTypeSlotView>().Length == 2);
                return CommonScene.Shown<PopupConfirmExpandEquipView>();
            };
            // Closed without a choice; waiting for CurrentPopup to become null keeps the next
            // showing from starting before this one has closed.
            Tap(popup(), "ButtonClose");
            TestSupport.RunUntil(() => layers.CurrentPopup == null);
            var shown = popup();
            // A reload of the same showing, so the popup has now loaded three times in all.
            shown.ExecuteReloadConfirmExpandEquip();
            TestSupport.RunUntil(() => shown.GetComponentsInChildren<EquipTypeSlotView>().Length == 2);

            // This answer carries no gold or rainbow rows, only the unlocked slot and the deleted
            // material hero.
            Answer("HERO_EXPAND_EQUIP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserHero\":{" + Hero(2401, "{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Weapon\"}")
                + "}},\"deleteMap\":{\"UserHero\":[2402]}}}");
            int successes = 0;
            using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => successes += c.Content == "EQUIP_EXPAND_SUCCESS" ? 1 : 0))
            {
                Tap(shown.GetComponentsInChildren<EquipTypeSlotView>()[0], ".");
                // Forty frames, about 400 ms, with no wait for the first success, so any extra
                // sends left from the earlier loads would show up as extra successes.
                for (int i = 0; i < 40; i++) { EngineLoop.RunFrame(); System.Threading.Thread.Sleep(10); }
            }
            Assert.Equal(1, successes);
            Assert.Equal(EquipInHeroType.UnLock, DataService<long, UserData>.Instance.Get<UserHero>(2401).HeroEquips[2].Type);
        }
    }
}
