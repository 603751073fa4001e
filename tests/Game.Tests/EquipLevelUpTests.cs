/*
 * Each test seeds the shared equipment fixture and master rows, logs in, and builds the common
 * scene with the equipment loader. It then opens the strengthen screen through the equipment menu
 * view model and drives it only by tapping named child buttons and polling with RunUntil. The
 * tests wait for InProgressScreen to clear before reading or tapping a screen, so they never act
 * while a screen change is still running. Server replies are registered with Answer before the tap
 * that sends the request. The outcome is checked both on the view models and through EquipService
 * and UserMoneyService.
 */
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // Levelling equipment up on the level-up screen, opened from the strengthen bag on the common
    // scene's layer manager (the screen's and popups' prefabs, EquipLevelUpController): starting
    // with no material asks for one; a material tapped in the bag joins the list, the confirm popup
    // shows the gold, yes sends the request and the result popup shows the equipment before and after.
    [Collection("Engine")]
    public class EquipLevelUpTests : EquipWorld
    {
        /// <summary>The strengthen bag's rows on the screen.</summary>
        private static EquipView[] BagRows()
        {
            // Only children whose names start with EquippedEquipInBag count as bag rows, so other
            // EquipView instances under the bag are left out. Callers wait for the bag to be shown
            // first, because a null view here would throw.
            return CommonScene.Shown<BagOfEquipView>().GetComponentsInChildren<EquipView>().Where(v => v.name.StartsWith("EquippedEquipInBag")).ToArray();
        }

        [Fact]
        public void AMaterialFromTheBagLevelsTheEquipmentUpAfterTheConfirm()
        {
            ThreeEquips();
            // The settings row holds the only level-up tables for this test: one gold cost keyed
            // by rarity 2 and one exp row pairing a rarity-2 base with a rarity-3 material.
            Master<MasterSettingEquip>("{\"id\":1,\"LevelUpGoldConsumes\":[{\"Rarity\":2,\"Gold\":300}],\"LevelUpExpReceives\":[{\"BaseEquipRarity\":2,\"MaterialEquipRarity\":3,\"Exp\":120}],"
                + "\"RankUpGoldConsumes\":[],\"LevelUpWeaponStatReceives\":[],\"LevelUpArmorStatReceives\":[]}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipLevelUp();
            // The strengthen screen and its bag appear separately, so each is awaited; three bag
            // rows means every fixture piece is listed.
            TestSupport.RunUntil(() => CommonScene.Shown<EquippedHeroView>() != null && !layers.InProgressScreen);
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() != null && BagRows().Length == 3);

            // The sword tapped in the strengthen bag opens the level-up screen.
            Tap(BagRows().Single(v => v.Equip.UserEquip.Id == 2401), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<EquipLevelUpView>() != null && !layers.InProgressScreen);
            var screen = CommonScene.Shown<EquipLevelUpView>();
            var levelUp = screen.EquipLevelUp;
            Assert.Equal(2401, levelUp.BaseEquip.UserEquip.Id);
            Assert.Equal("Short Sword", screen.transform.Find("BaseEquip/TxtName").GetComponent<Text>().text);
            // MaterialBag is filled after the screen shows, so it is polled. It holds all three
            // pieces, but only 2402 is visible: the base and the locked armor are hidden rather
            // than removed.
            TestSupport.RunUntil(() => levelUp.MaterialBag != null && levelUp.MaterialBag.Equips.Count == 3);
            Assert.Equal(new long[] { 2402 }, levelUp.MaterialBag.Equips.Where(e => e.Visible).Select(e => e.UserEquip.Id));

            // Starting with no material chosen raises a retry popup carrying the
            // EQUIP_LEVELUP_SELECT_MATERIAL key, and OK dismisses it before the bag is used.
            Tap(screen, "ButtonStartLevelUp");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            Assert.Equal("EQUIP_LEVELUP_SELECT_MATERIAL", CommonScene.Shown<RetryPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            Tap(CommonScene.Shown<RetryPopupSystemView>(), "OkButton");

            // The bag offers the staff (not the base, not the locked armor); a tap on it makes it a material.
            TestSupport.RunUntil(() => screen.GetComponentsInChildren<EquipView>().Any(v => v.name.StartsWith("LevelUpMaterialEquipInBag")));
            var staff = screen.GetComponentsInChildren<EquipView>().First(v => v.name.StartsWith("LevelUpMaterialEquipInBag") && v.Equip.UserEquip.Id == 2402);
            Tap(staff, "ButtonSelect");
            // The tap makes the staff the single material. The settings give 300 gold for the
            // rarity-2 base and 120 exp for this material, and that 120 is part of the next total
            // of 220.
            Assert.Equal(2402, levelUp.MaterialEquips.Single().UserEquip.Id);
            Assert.Equal(300, levelUp.RequireGold);
            Assert.Equal(220, levelUp.NextTotalExp);

            // The reply raises 2401 to level 2 with 20 exp, sets gold to 700 and deletes the
            // material 2402; the final asserts read these back through the services.
            Answer("EQUIP_LEVEL_UP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":2,\"exp\":20,\"createTime\":1}},"
                + "\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":700}}},\"deleteMap\":{\"UserEquip\":[2402]}}}");
            Tap(screen, "ButtonStartLevelUp");
            TestSupport.RunUntil(() => CommonScene.Shown<EquipLevelUpConfirmView>() != null);
            var confirm = CommonScene.Shown<EquipLevelUpConfirmView>();
            // The confirm popup fills in after it shows, so the gold label is read only once
            // BaseEquip is set.
            TestSupport.RunUntil(() => confirm.EquipLevelUpConfirm.BaseEquip != null);
            Assert.Equal("300", confirm.transform.Find("LbGold").GetComponent<Text>().text);
            Tap(confirm, "ButtonYes");

            TestSupport.RunUntil(() => CommonScene.Shown<EquipLevelUpResultView>() != null);
            var result = CommonScene.Shown<EquipLevelUpResultView>();
            TestSupport.RunUntil(() => result.EquipLevelUpResult.ResultEquip != null);
            // The result popup keeps the before view at level 1 and the after view at level 2,
            // while the services already hold the reply's 700 gold and no longer hold the consumed
            // material.
            Assert.Equal(1, result.BaseView.Equip.UserEquip.Level);
            Assert.Equal(2, result.ResultView.Equip.UserEquip.Level);
            Assert.Equal(700, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
            Assert.Null(Service<EquipService>.Instance.GetUserEquipById(2402));
        }

        [Fact]
        public void AfterTheResetTheBagTabShowsTheBagAgainAndItsPieceOpensTheLevelUpScreen()
        {
            ThreeEquips();
            // Empty cost and exp tables are enough here because no level-up is carried out; the
            // test only opens the screen.
            Master<MasterSettingEquip>("{\"id\":1,\"LevelUpGoldConsumes\":[],\"LevelUpExpReceives\":[],\"RankUpGoldConsumes\":[],\"LevelUpWeaponStatReceives\":[],\"LevelUpArmorStatReceives\":[]}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipLevelUp();
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() != null && BagRows().Length == 3 && !layers.InProgressScreen);
            var strengthen = CommonScene.Shown<EquippedHeroView>();

            // Reset hides the bag, and switching to the hero equips tab must not bring it back;
            // the equip tab shows it again.
            Tap(strengthen, "ButtonReset");
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() == null);
            Tap(strengthen, "ButtonHeroEquipsTab");
            Assert.Null(CommonScene.Shown<BagOfEquipView>());
            Tap(strengthen, "ButtonEquipTab");
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() != null);

            // This time 2402 is the base, showing that the rebuilt bag's rows still open the
            // level-up screen.
            Tap(BagRows().Single(v => v.Equip.UserEquip.Id == 2402), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<EquipLevelUpView>() != null && !layers.InProgressScreen);
            Assert.Equal(2402, CommonScene.Shown<EquipLevelUpView>().EquipLevelUp.BaseEquip.UserEquip.Id);
        }

        [Fact]
        public void AHighRarityMaterialAsksFirstAndNoneIsTakenPastTheTopLevel()
        {
            ThreeEquips();
            // A fourth piece, 2404 at rarity 5, is added. The exp table gives 400 for a rarity-3
            // material and 100 for a rarity-5 one on a rarity-2 base.
            Master<MasterEquip>("{\"id\":2404,\"Name\":\"Great Sword\",\"Type\":\"PWeapon\",\"Rarity\":5,\"Categories\":[2401],\"FixedStats\":[],\"RandomizedStats\":[]}");
            Master<MasterSettingEquip>("{\"id\":1,\"LevelUpGoldConsumes\":[{\"Rarity\":2,\"Gold\":300}],\"LevelUpExpReceives\":[{\"BaseEquipRarity\":2,\"MaterialEquipRarity\":3,\"Exp\":400},"
                + "{\"BaseEquipRarity\":2,\"MaterialEquipRarity\":5,\"Exp\":100}],\"RankUpGoldConsumes\":[],\"LevelUpWeaponStatReceives\":[],\"LevelUpArmorStatReceives\":[]}");
            UserRows("{\"UserEquip\":{\"2404\":{\"_id\":2404,\"masterId\":2404,\"level\":1,\"createTime\":4}}}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipLevelUp();
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() != null && BagRows().Length == 4 && !layers.InProgressScreen);
            Tap(BagRows().Single(v => v.Equip.UserEquip.Id == 2401), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<EquipLevelUpView>() != null && !layers.InProgressScreen);
            var screen = CommonScene.Shown<EquipLevelUpView>();
            Func<long, EquipView> material = id => screen.GetComponentsInChildren<EquipView>().Single(v => v.name.StartsWith("LevelUpMaterialEquipInBag") && v.Equip.UserEquip.Id == id);
            // Two material rows are expected, 2402 and 2404, because the base and the locked armor
            // stay out of the bag.
            TestSupport.RunUntil(() => screen.GetComponentsInChildren<EquipView>().Count(v => v.name.StartsWith("LevelUpMaterialEquipInBag")) == 2);

            Tap(material(2404), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<ConfirmPopupSystemView>() != null);
            Assert.Equal("Use a 5-star piece as material?", CommonScene.Shown<ConfirmPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            // Declining the rarity warning leaves the material list empty and the piece
            // unselected.
            Tap(CommonScene.Shown<ConfirmPopupSystemView>(), "NoButton");
            Assert.Empty(screen.EquipLevelUp.MaterialEquips);
            Assert.False(material(2404).Equip.IsSelect);

            Tap(material(2402), "ButtonSelect");
            // With the staff chosen the next total is 500, which includes the table's 400 for it.
            // Adding 2404 after that is refused with EQUIP_LEVELUP_MAX_LEVEL, and the list keeps
            // only 2402.
            Assert.Equal(500, screen.EquipLevelUp.NextTotalExp);
            Tap(material(2404), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            Assert.Equal("EQUIP_LEVELUP_MAX_LEVEL", CommonScene.Shown<RetryPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            Assert.Equal(new long[] { 2402 }, screen.EquipLevelUp.MaterialEquips.Select(e => e.UserEquip.Id));
        }
    }
}
