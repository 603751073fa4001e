using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // Expanding the equipment box (EquipService's popup, its prefab, ExpandEquipBoxController): the page shows the
    // slots now and after; too few rubies opens the shop's lack-of-money popup; with enough, the
    // server's answer grows the box and the opener's callback runs once the popup has closed.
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
            LoadKernel(typeof(EquipSubSystemLoader), typeof(ShopSubSystemLoader));
            using (var layers = new Layers())
            {
                bool grown = false;
                Service<EquipService>.Instance.ShowExpandEquipBox(() => grown = true);
                var expand = layers.Last<ExpandEquipBoxViewModel>();
                var popup = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("ExpandEquipBox"), expand);
                Assert.Equal("50", expand.Current);
                Assert.Equal("55", expand.Next);
                Assert.Equal("30", popup.transform.Find("TxtRuby").GetComponent<UnityEngine.UI.Text>().text);

                EventSystem.Tap(popup.transform.Find("ButtonOk").gameObject);
                Assert.NotNull(layers.Last<ShopNavigatorViewModel>());
                Assert.False(grown);

                UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":40}}}");
                Answer("USER_EXPAND_EQUIP_SLOT", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserInfo\":{\"1\":{\"_id\":1,\"expandEquipSlot\":5}},"
                    + "\"UserMoney\":{\"1\":{\"_id\":1,\"freeRuby\":10}}},\"deleteMap\":{}}}");
                OpenRetryPopupCommand done = null;
                using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => done = c))
                {
                    TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
                    EventSystem.Tap(popup.transform.Find("ButtonOk").gameObject);
                    TestSupport.RunUntil(() => grown);
                }
                Assert.Equal("ExpandEquipBox_Result", done?.Content);
                Assert.Equal(55, Service<UserInfoService>.Instance.UserInfo.TotalEquipSlot);
            }
        }
    }
}
