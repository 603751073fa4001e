using System;
using System.Linq;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // Selling equipment (EquipSellController), on the layer manager of the common scene: the sell
    // screen from the equipment menu; selling nothing asks for one; select, unselect all, select
    // again, confirm the gold and sell; the sold rows leave the list and the server's gold stays in
    // the user data.
    [Collection("Engine")]
    public class EquipSellTests : EquipWorld
    {
        [Fact]
        public void SellingNothingAsksForOneAndTheSoldEquipmentLeavesTheListAsTheGoldRises()
        {
            ThreeEquips();
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipSell();
            TestSupport.RunUntil(() => CommonScene.Shown<EquipSellViewBase>() != null && !layers.InProgressScreen);
            var screen = CommonScene.Shown<EquipSellViewBase>();
            var sell = screen.EquipSell;
            Tap(screen, "ButtonReload");
            TestSupport.RunUntil(() => sell.Equips.Count == 3);
            Assert.Equal(new long[] { 2401, 2402 }, sell.Equips.Where(e => e.Visible).Select(e => e.UserEquip.Id));

            Tap(screen, "ButtonSell");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            var retry = CommonScene.Shown<RetryPopupSystemView>();
            Assert.Equal("EQUIP_SELECT_ONE_MESSAGE", retry.transform.Find("TextContent").GetComponent<Text>().text);
            Tap(retry, "OkButton");

            // The screen's view base shows no rows; a row is chosen as its own view would choose it.
            foreach (var row in sell.Equips.Where(e => e.Visible).ToList())
                row.ExecuteSelectEquip();
            Assert.Equal(2, sell.SelectedEquips.Count);
            Tap(screen, "ButtonUnselectAll");
            Assert.Empty(sell.SelectedEquips);
            Assert.DoesNotContain(sell.Equips, e => e.IsSelect);

            foreach (var row in sell.Equips.Where(e => e.Visible).ToList())
                row.ExecuteSelectEquip();
            Answer("EQUIP_SELL", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":6400}}},\"deleteMap\":{\"UserEquip\":[2401,2402]}}}");
            Tap(screen, "ButtonSell");
            TestSupport.RunUntil(() => CommonScene.Shown<PopupEquipConfirmViewBase>() != null);
            var confirm = CommonScene.Shown<PopupEquipConfirmViewBase>();
            Assert.Equal("5400", confirm.transform.Find("TxtCenterMessage").GetComponent<Text>().text);
            Assert.Equal(2, confirm.GetComponentsInChildren<EquipView>().Length);
            Tap(confirm, "ButtonYes");

            TestSupport.RunUntil(() => sell.Equips.Count == 1);
            Assert.Equal(2403, sell.Equips[0].UserEquip.Id);
            Assert.Empty(sell.SelectedEquips);
            Assert.Equal(6400, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
            Assert.Equal(1, Service<EquipService>.Instance.TotalUserEquip);
        }
    }
}
