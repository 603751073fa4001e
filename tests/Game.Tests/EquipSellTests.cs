/*
 * Each test opens the sell screen from the equipment menu view model. It waits until the view
 * model holds every piece while the pool shows only the rows of the current category. Rows are
 * selected by tapping their ButtonSelect, and each selection is mirrored under SelectedEquips.
 * ButtonSell then leads to a confirm popup, and the results are read from the list,
 * UserMoneyService and EquipService.
 */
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
    // Selling equipment (EquipSellView, EquipSellController), on the layer manager of the common
    // scene: the sell screen from the equipment menu lists its rows; selling nothing asks for one;
    // rows tapped, unselect all, tapped again, the gold confirmed and sold; the sold rows leave the
    // list and the server's gold stays in the user data. The confirm lists the selected pieces.
    [Collection("Engine")]
    public class EquipSellTests : EquipWorld
    {
        private static EquipView[] Rows(Component screen)
        {
            return screen.transform.Find("ScrollView/Pool").GetComponentsInChildren<EquipView>();
        }

        /// <summary>The sell screen from the equipment menu, once it lists the three pieces (two rows).</summary>
        private static EquipSellView OpenSell(LayerManagerViewModel layers)
        {
            uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipSell();
            TestSupport.RunUntil(() => CommonScene.Shown<EquipSellView>() != null && !layers.InProgressScreen);
            var screen = CommonScene.Shown<EquipSellView>();
            // The view model holds all three pieces, while the pool shows only the two on the
            // current category.
            TestSupport.RunUntil(() => screen.EquipSell.Equips.Count == 3 && Rows(screen).Length == 2);
            return screen;
        }

        [Fact]
        public void SellingNothingAsksForOneAndTheSoldEquipmentLeavesTheListAsTheGoldRises()
        {
            ThreeEquips();
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            var screen = OpenSell(layers);
            var sell = screen.EquipSell;
            Assert.Equal(new long[] { 2401, 2402 }, Rows(screen).Select(r => r.Equip.UserEquip.Id));

            // Selling with nothing selected gives the EQUIP_SELECT_ONE_MESSAGE retry popup, which
            // OK dismisses.
            Tap(screen, "ButtonSell");
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null);
            var retry = CommonScene.Shown<RetryPopupSystemView>();
            Assert.Equal("EQUIP_SELECT_ONE_MESSAGE", retry.transform.Find("TextContent").GetComponent<Text>().text);
            Tap(retry, "OkButton");

            foreach (var row in Rows(screen))
                Tap(row, "ButtonSelect");
            // Each tapped row gets a copy under SelectedEquips.
            Assert.Equal(new long[] { 2401, 2402 }, screen.transform.Find("SelectedEquips").GetComponentsInChildren<EquipView>().Select(v => v.Equip.UserEquip.Id));
            // Unselect all empties SelectedEquips and clears IsSelect on every piece in the view
            // model's list.
            Tap(screen, "ButtonUnselectAll");
            TestSupport.RunUntil(() => screen.transform.Find("SelectedEquips").GetComponentsInChildren<EquipView>().Length == 0);
            Assert.DoesNotContain(sell.Equips, e => e.IsSelect);

            foreach (var row in Rows(screen))
                Tap(row, "ButtonSelect");
            // The reply, registered before the sell tap, sets gold to 6400 and deletes both sold
            // pieces.
            Answer("EQUIP_SELL", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":6400}}},\"deleteMap\":{\"UserEquip\":[2401,2402]}}}");
            Tap(screen, "ButtonSell");
            TestSupport.RunUntil(() => CommonScene.Shown<PopupEquipConfirmViewBase>() != null);
            var confirm = CommonScene.Shown<PopupEquipConfirmViewBase>();
            // The confirm shows 5400 for the two selected pieces before any request is sent, while
            // the gold stored afterwards is the server's 6400.
            Assert.Equal("5400", confirm.transform.Find("TxtCenterMessage").GetComponent<Text>().text);
            Assert.Equal(2, confirm.GetComponentsInChildren<EquipView>().Length);
            Tap(confirm, "ButtonYes");

            // After the sale the view model keeps one piece, 2403 from the other category, so the
            // current tab shows no rows and the selection is empty.
            TestSupport.RunUntil(() => sell.Equips.Count == 1 && screen.transform.Find("SelectedEquips").GetComponentsInChildren<EquipView>().Length == 0);
            Assert.Empty(Rows(screen));
            Assert.Equal(6400, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
            Assert.Equal(1, Service<EquipService>.Instance.TotalUserEquip);
        }

        [Fact]
        public void TheConfirmListsTheSelectedPiecesAndOpenedAgainOnlyTheNewOnes()
        {
            ThreeEquips();
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            var screen = OpenSell(layers);
            foreach (var row in Rows(screen))
                Tap(row, "ButtonSelect");
            Tap(screen, "ButtonSell");
            // The confirm popup is found through the layer manager's current popup type.
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(PopupEquipConfirmViewModel));
            var confirm = CommonScene.Shown<PopupEquipConfirmView>();
            // Each confirm row reads as name plus level, so "Short Sword 1" is 2401 at level 1.
            Assert.Equal(new[] { "Short Sword 1", "Oak Staff 3" }, ConfirmRows(confirm));

            Tap(confirm, "ButtonNo");
            TestSupport.RunUntil(() => layers.CurrentPopup == null);
            Tap(screen, "ButtonUnselectAll");
            TestSupport.RunUntil(() => screen.EquipSell.SelectedEquips.Count == 0);
            Tap(Rows(screen)[1], "ButtonSelect");
            Tap(screen, "ButtonSell");
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(PopupEquipConfirmViewModel));
            // Reopened after No and unselect all, the same confirm view lists only the newly
            // selected staff, so earlier rows are not carried over.
            Assert.Equal(new[] { "Oak Staff 3" }, ConfirmRows(confirm));
        }

        private static string[] ConfirmRows(Component confirm)
        {
            // Each confirm row's name label and level are joined with a space.
            return confirm.GetComponentsInChildren<EquipView>().Select(v => v.transform.Find("TxtName").GetComponent<Text>().text + " " + v.Equip.Level).ToArray();
        }

        [Fact]
        public void ASixStarPieceAsksOnceMoreAndNoSellsNothing()
        {
            ThreeEquips();
            // A rarity-6 armor piece, 2406, is added; it shows among the sell rows, making three.
            Master<MasterEquip>("{\"id\":2406,\"Name\":\"Chain Mail\",\"Type\":\"Armor\",\"Rarity\":6,\"Categories\":[2402],\"FixedStats\":[],\"RandomizedStats\":[]}");
            UserRows("{\"UserEquip\":{\"2406\":{\"_id\":2406,\"masterId\":2406,\"level\":1,\"createTime\":4}}}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipSell();
            TestSupport.RunUntil(() => CommonScene.Shown<EquipSellView>() != null && CommonScene.Shown<EquipSellView>().EquipSell.Equips.Count == 4 && Rows(CommonScene.Shown<EquipSellView>()).Length == 3);
            var screen = CommonScene.Shown<EquipSellView>();
            Tap(Rows(screen).Single(r => r.Equip.UserEquip.Id == 2406), "ButtonSelect");

            Answer("EQUIP_SELL", "{\"userContext\":{\"insertOrUpdateMap\":{},\"deleteMap\":{\"UserEquip\":[2406]}}}");
            Tap(screen, "ButtonSell");
            TestSupport.RunUntil(() => CommonScene.Shown<PopupEquipConfirmViewBase>() != null);
            // Yes on the first confirm opens a second confirm with the EQUIP_SELL_SPECIAL key for
            // the six-star piece.
            Tap(CommonScene.Shown<PopupEquipConfirmViewBase>(), "ButtonYes");
            TestSupport.RunUntil(() => CommonScene.Shown<ConfirmPopupSystemView>() != null);
            var again = CommonScene.Shown<ConfirmPopupSystemView>();
            Assert.Equal("EQUIP_SELL_SPECIAL", again.transform.Find("TextContent").GetComponent<Text>().text);
            Tap(again, "NoButton");
            // Thirty 10 ms frames pass before the checks, so they are not made before a request
            // could finish; the piece must still exist and stay selected after No.
            for (int i = 0; i < 30; i++) Frame(TimeSpan.FromMilliseconds(10));
            Assert.NotNull(Service<EquipService>.Instance.GetUserEquipById(2406));
            Assert.Equal(2406, screen.EquipSell.SelectedEquips.Single().UserEquip.Id);
        }
    }
}
