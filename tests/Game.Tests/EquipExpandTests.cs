/*
 * Both tests start with OpenBag. It stores the three equipment, a user setting with 50 default
 * equip slots and the given most, and a 30-ruby shop package. It then logs in, builds the common
 * scene with the equip and shop loaders, and opens the equipped-hero screen, waiting until its bag
 * shows and no screen is in progress. Master, Login, UserRows and Answer are called unqualified,
 * and Tap comes in through the static import of TestSupport. After each tap the test polls until
 * the expected view or text is on screen.
 */
using System;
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
    // Expanding the equipment box on the common scene's layer manager, from the add-slot button of
    // the equipped-hero screen's bag (EquipService's popup, its prefab, ExpandEquipBoxController):
    // the page shows the slots now and after; too few rubies opens the shop's lack-of-money popup;
    // with enough, the server's answer grows the box and the bag counts the new slots once the popup
    // has closed; a box at its most slots is told so and closes.
    [Collection("Engine")]
    public class EquipExpandTests : EquipWorld
    {
        private static LayerManagerViewModel OpenBag(int maxEquipSlot)
        {
            ThreeEquips();
            // MaxEquipSlot caps the box. At 50, equal to DefaultEquipSlot, there is no room left
            // to grow.
            Master<MasterSettingUser>("{\"id\":1,\"DefaultHeroSlot\":50,\"DefaultEquipSlot\":50,\"DefaultHeroMaterialSlot\":50,\"MaxEquipSlot\":" + maxEquipSlot + "}");
            Master<MasterOtherShopPackage>("{\"id\":2401,\"Title\":\"Equipment box\",\"Type\":2,\"MoneyType\":2,\"Price\":30}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(ShopSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenHeroEquipped();
            // Waiting out InProgressScreen makes sure the screen transition has finished before
            // the bag is tapped.
            TestSupport.RunUntil(() => CommonScene.Shown<BagOfEquipView>() != null && !layers.InProgressScreen);
            return layers;
        }

        private static string Total()
        {
            return CommonScene.Shown<BagOfEquipView>().transform.Find("LbTotalEquip").GetComponent<Text>().text;
        }

        [Fact]
        public void TheBoxGrowsByTheServersAnswerWhenTheRubiesAreEnough()
        {
            var layers = OpenBag(200);
            // Three equipment in a 50-slot box.
            Assert.Equal("3/50", Total());
            Tap(CommonScene.Shown<BagOfEquipView>(), "ButtonAddSlot");
            TestSupport.RunUntil(() => CommonScene.Shown<ExpandEquipBoxView>() != null);
            var popup = CommonScene.Shown<ExpandEquipBoxView>();
            // The popup shows 50 slots now and 55 after; the 5 matches the expandEquipSlot the
            // server's answer grants below.
            TestSupport.RunUntil(() => popup.ExpandEquipBox.Next == "55");
            Assert.Equal("50", popup.transform.Find("TxtCurrent").GetComponent<Text>().text);
            Assert.Equal("30", popup.transform.Find("TxtRuby").GetComponent<Text>().text);

            // 20 rubies against the package's price of 30 is too few, so OK opens the shop
            // navigator for rubies instead of sending the request.
            UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":20}}}");
            Tap(popup, "ButtonOk");
            TestSupport.RunUntil(() => CommonScene.Shown<ShopNavigatorView>() != null);
            Assert.Equal(CurrencyType.Ruby, (CurrencyType)CommonScene.Shown<ShopNavigatorView>().ShopNavigator.Param.data["CurrencyType"]);
            Tap(CommonScene.Shown<ShopNavigatorView>(), "BtnNo");
            // Saying no to the shop returns to the expand popup, which is still open.
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(ExpandEquipBoxViewModel));

            // 40 rubies is enough. The answer sets expandEquipSlot to 5 and leaves 10 rubies,
            // which is 40 minus 30.
            UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":40}}}");
            Answer("USER_EXPAND_EQUIP_SLOT", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserInfo\":{\"1\":{\"_id\":1,\"expandEquipSlot\":5}},"
                + "\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":10}}},\"deleteMap\":{}}}");
            Tap(popup, "ButtonOk");
            // The bag's count reads 3/55 only after the server's answer has been stored.
            TestSupport.RunUntil(() => Total() == "3/55");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            Assert.Equal("The equipment box grew by 5.", CommonScene.Shown<RetryPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            // The total is the 50 default slots plus the 5 expanded ones.
            Assert.Equal(55, Service<UserInfoService>.Instance.UserInfo.TotalEquipSlot);
        }

        [Fact]
        public void ABoxAtItsMostSlotsIsToldSoAndThePopupCloses()
        {
            // A most of 50 equals the default, so the box is already full.
            var layers = OpenBag(50);
            Tap(CommonScene.Shown<BagOfEquipView>(), "ButtonAddSlot");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            Assert.Equal("The equipment box holds at most 50.", CommonScene.Shown<RetryPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            // After the notice, no popup remains, and the slot total is unchanged.
            TestSupport.RunUntil(() => layers.CurrentPopup == null);
            Assert.Equal(50, Service<UserInfoService>.Instance.UserInfo.TotalEquipSlot);
        }
    }
}
