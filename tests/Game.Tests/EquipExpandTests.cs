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
    // Expanding the equipment box on the common scene's layer manager (EquipService's popup, its
    // prefab, ExpandEquipBoxController): the page shows the slots now and after; too few rubies
    // opens the shop's lack-of-money popup; with enough, the server's answer grows the box and the
    // opener's callback runs once the popup has closed.
    [Collection("Engine")]
    public class EquipExpandTests : EquipWorld
    {
        [Fact]
        public void TheBoxGrowsByTheServersAnswerWhenTheRubiesAreEnough()
        {
            ThreeEquips();
            Master<MasterSettingUser>("{\"id\":1,\"DefaultHeroSlot\":50,\"DefaultEquipSlot\":50,\"DefaultHeroMaterialSlot\":50,\"MaxEquipSlot\":200}");
            Master<MasterOtherShopPackage>("{\"id\":2401,\"Title\":\"Equipment box\",\"Type\":2,\"MoneyType\":1,\"Price\":30}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(ShopSubSystemLoader));
            bool grown = false;
            Service<EquipService>.Instance.ShowExpandEquipBox(() => grown = true);
            TestSupport.RunUntil(() => CommonScene.Shown<ExpandEquipBoxView>() != null);
            var popup = CommonScene.Shown<ExpandEquipBoxView>();
            TestSupport.RunUntil(() => popup.ExpandEquipBox.Next == "55");
            Assert.Equal("50", popup.transform.Find("TxtCurrent").GetComponent<Text>().text);
            Assert.Equal("30", popup.transform.Find("TxtRuby").GetComponent<Text>().text);

            Tap(popup, "ButtonOk");
            TestSupport.RunUntil(() => CommonScene.Shown<ShopNavigatorView>() != null);
            Assert.Equal(CurrencyType.Ruby, (CurrencyType)CommonScene.Shown<ShopNavigatorView>().ShopNavigator.Param.data["CurrencyType"]);
            Tap(CommonScene.Shown<ShopNavigatorView>(), "BtnNo");
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(ExpandEquipBoxViewModel));
            Assert.False(grown);

            UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":40}}}");
            Answer("USER_EXPAND_EQUIP_SLOT", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserInfo\":{\"1\":{\"_id\":1,\"expandEquipSlot\":5}},"
                + "\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":10}}},\"deleteMap\":{}}}");
            Tap(popup, "ButtonOk");
            TestSupport.RunUntil(() => grown);
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            Assert.Equal("ExpandEquipBox_Result", CommonScene.Shown<RetryPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);
            Assert.Equal(55, Service<UserInfoService>.Instance.UserInfo.TotalEquipSlot);
        }
    }
}
