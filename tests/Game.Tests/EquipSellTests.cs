using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // Selling equipment (EquipSellController): nothing selected asks for one; select, unselect all,
    // select again, confirm the gold and sell; the sold rows leave the list and the server's gold
    // stays in the user data.
    [Collection("Engine")]
    public class EquipSellTests : EquipWorld
    {
        [Fact]
        public void SellingNothingAsksForOneAndTheSoldEquipmentLeavesTheListAsTheGoldRises()
        {
            ThreeEquips();
            Login();
            LoadKernel(typeof(EquipSubSystemLoader));
            using (var layers = new Layers())
            {
                var sell = MVVMKernelExtensions.CreateViewModel<EquipSellViewModel>();
                sell.ExecuteReloadPageEquipSell();
                TestSupport.RunUntil(() => sell.Equips.Count == 3);
                Assert.Equal(new long[] { 2401, 2402 }, sell.Equips.Where(e => e.Visible).Select(e => e.UserEquip.Id));

                OpenRetryPopupCommand retry = null;
                using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => retry = c))
                    sell.ExecuteStartSellEquips();
                Assert.Equal("EQUIP_SELECT_ONE_MESSAGE", retry?.Content);

                foreach (var row in sell.Equips.Where(e => e.Visible).ToList())
                    row.ExecuteSelectEquip();
                Assert.Equal(2, sell.SelectedEquips.Count);
                sell.ExecuteUnselectAllEquip();
                Assert.Empty(sell.SelectedEquips);
                Assert.DoesNotContain(sell.Equips, e => e.IsSelect);

                foreach (var row in sell.Equips.Where(e => e.Visible).ToList())
                    row.ExecuteSelectEquip();
                Answer("EQUIP_SELL", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":6400}}},\"deleteMap\":{\"UserEquip\":[2401,2402]}}}");
                sell.ExecuteStartSellEquips();
                var confirm = layers.Last<PopupEquipConfirmViewModel>();
                Assert.Equal("5400", confirm.CenterMessage);
                Assert.Equal(2, confirm.Equips.Count);
                confirm.ExecutePopupConfirmYes();

                TestSupport.RunUntil(() => sell.Equips.Count == 1);
                Assert.Equal(2403, sell.Equips[0].UserEquip.Id);
                Assert.Empty(sell.SelectedEquips);
                Assert.Equal(6400, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
                Assert.Equal(1, Service<EquipService>.Instance.TotalUserEquip);
            }
        }
    }
}
