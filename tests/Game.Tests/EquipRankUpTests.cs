/*
 * The single test loads the equipment and shop loaders together, so the shop's popup opens on the
 * same layer manager as the rank-up popup. It seeds 500 gold against an 800-gold cost, taps start,
 * and expects the shop navigator for gold. It then backs out to the rank-up popup, raises the
 * gold, registers the rank-up reply and taps again. Finally it reads the result popup's row and
 * the money service.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // Ranking equipment up on the rank-up popup, opened from the strengthen bag on the common scene's
    // layer manager (its prefab, EquipRankUpController): too little gold opens the shop's
    // lack-of-money popup and sends nothing; with enough, the request's answer shows in the result
    // popup (Z510).
    [Collection("Engine")]
    public class EquipRankUpTests : EquipWorld
    {
        /// <summary>The strengthen bag's rows on the screen.</summary>
        private static EquipView[] BagRows()
        {
            // Rows are picked by name prefix, and the bag view must already be shown.
            return CommonScene.Shown<BagOfEquipView>().GetComponentsInChildren<EquipView>().Where(v => v.name.StartsWith("EquippedEquipInBag")).ToArray();
        }

        [Fact]
        public void TooLittleGoldIsToldAndEnoughRanksTheEquipmentUpIntoTheResultPopup()
        {
            ThreeEquips();
            Master<MasterEquip>("{\"id\":2404,\"Name\":\"Elder Staff\",\"Type\":\"MWeapon\",\"Rarity\":4,\"Categories\":[2401],\"FixedStats\":[],\"RandomizedStats\":[]}");
            // Only the rank-up cost matters here: rarity 4 costs 800 gold, against the 500 gold
            // the user starts with.
            Master<MasterSettingEquip>("{\"id\":1,\"RankUpGoldConsumes\":[{\"Rarity\":4,\"Gold\":800}],\"LevelUpGoldConsumes\":[],\"LevelUpExpReceives\":[],"
                + "\"LevelUpWeaponStatReceives\":[],\"LevelUpArmorStatReceives\":[]}");
            UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":500}},\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2402,\"level\":5}}}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(ShopSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipLevelUp();
            TestSupport.RunUntil(() => CommonScene.Shown<EquippedHeroView>() != null && !layers.InProgressScreen);
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() != null && BagRows().Length == 3);

            // The staff at its top level, tapped in the strengthen bag, opens the rank-up popup.
            Tap(BagRows().Single(v => v.Equip.UserEquip.Id == 2402), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<EquipRankUpView>() != null);
            var popup = CommonScene.Shown<EquipRankUpView>();
            // The popup shows the cost and the next rarity, 4, while the name label is polled
            // because it fills in later with the current Oak Staff.
            Assert.Equal(800, popup.EquipRankUp.RequireGold);
            Assert.Equal("4", popup.transform.Find("LbNextRarity").GetComponent<Text>().text);
            TestSupport.RunUntil(() => popup.transform.Find("Equip/TxtName").GetComponent<Text>().text == "Oak Staff");

            Tap(popup, "ButtonStartRankUp");
            // With 500 below 800, the tap makes ShopNavigatorViewModel the current popup, passing
            // Gold as its currency. BtnNo closes it, and the rank-up popup is current again.
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(ShopNavigatorViewModel));
            TestSupport.RunUntil(() => CommonScene.Shown<ShopNavigatorView>() != null);
            var shop = CommonScene.Shown<ShopNavigatorView>();
            Assert.Equal(CurrencyType.Gold, (CurrencyType)shop.ShopNavigator.Param.data["CurrencyType"]);
            Tap(shop, "BtnNo");
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(EquipRankUpViewModel));

            // Gold is raised to 1000 before the second tap. The reply turns 2402 into master 2404
            // at level 1 with one MagicAtk stat and leaves 1000 − 800 = 200 gold.
            UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000}}}");
            Answer("EQUIP_RANK_UP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2404,\"level\":1,"
                + "\"stats\":[{\"statType\":\"MagicAtk\",\"value\":25,\"isFixed\":true}]}},\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":200}}},\"deleteMap\":{}}}");
            Tap(popup, "ButtonStartRankUp");
            TestSupport.RunUntil(() => CommonScene.Shown<Z510View>() != null);
            var result = CommonScene.Shown<Z510View>();
            // The result popup's Items fill after it shows, so the test waits for the single item
            // before reading labels.
            TestSupport.RunUntil(() => result.Z510.Items.Count == 1);
            Assert.Equal("Elder Staff", result.transform.Find("TxtHeader").GetComponent<Text>().text);
            // Its row shows the ranked piece: its name, level and stat lines.
            var row = result.GetComponentsInChildren<EquipView>().Single();
            Assert.Equal(2404, row.Equip.UserEquip.MasterId);
            Assert.Equal(1, row.Equip.Level);
            Assert.Equal("Elder Staff", row.transform.Find("TxtName").GetComponent<Text>().text);
            // Each stat line ends with a newline, so one stat gives "MagicAtk\n" and "25\n".
            Assert.Equal("MagicAtk\n", row.transform.Find("TxtStatNames").GetComponent<Text>().text);
            Assert.Equal("25\n", row.transform.Find("TxtStatValues").GetComponent<Text>().text);
            Assert.Equal(200, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
        }
    }
}
