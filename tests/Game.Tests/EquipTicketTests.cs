using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // An equipment ticket's choice list (its prefab, EquipChooseTicketListController): a full box
    // stops the claim and offers to sell or expand; with room, the chosen piece is claimed and the
    // server's new equipment shows in ShowNewEquipAnim.
    [Collection("Engine")]
    public class EquipTicketTests : EquipWorld
    {
        [Fact]
        public void TheChosenEquipmentIsClaimedAndShownUnlessTheBoxIsFull()
        {
            ThreeEquips();
            Master<MasterSettingUser>("{\"id\":1,\"DefaultHeroSlot\":50,\"DefaultEquipSlot\":2,\"DefaultHeroMaterialSlot\":50}");
            Login();
            LoadKernel(typeof(EquipSubSystemLoader), typeof(AnimationSubSystemLoader));
            using (var layers = new Layers())
            {
                var list = MVVMKernelExtensions.CreateViewModel<EquipChooseTicketListViewModel>();
                list.userMailId = 77;
                foreach (long master in new long[] { 2402, 2403 })
                {
                    var offered = MVVMKernelExtensions.CreateViewModel<EquipChooseTicketInListViewModel>();
                    offered.UserEquip = new UserEquip { MasterId = master };
                    list.lstEquip.Add(offered);
                }
                var screen = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("EquipChooseTicketList"), list);
                screen.AfterShow();
                var rows = screen.GetComponentsInChildren<EquipChooseTicketInListView>();
                Assert.Equal(new[] { "Oak Staff", "Leather Armor" }, rows.Select(r => r.Equip.Name));

                EventSystem.Tap(rows[0].gameObject);
                Assert.Same(list.lstEquip[0], list.curentEquip);
                TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
                OpenConfirmPopupCommand full = null;
                using (uFrameKernel.EventAggregator.GetEvent<OpenConfirmPopupCommand>().Subscribe(c => full = c))
                    EventSystem.Tap(screen.transform.Find("ButtonConfirm").gameObject);
                Assert.Equal("FullEquipBoxMessage", full?.Content);

                UserRows("{\"UserInfo\":{\"1\":{\"_id\":1,\"expandEquipSlot\":5}}}");
                Answer("MAIL_CLAIM_SUMMON_SELECT_TICKET", "{\"userEquip\":{\"_id\":2410,\"masterId\":2402,\"level\":0,\"stats\":[{\"statType\":\"MagicAtk\",\"value\":12,\"isFixed\":true}]},"
                    + "\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2410\":{\"_id\":2410,\"masterId\":2402,\"level\":0}}},\"deleteMap\":{}}}");
                TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
                EventSystem.Tap(screen.transform.Find("ButtonConfirm").gameObject);
                TestSupport.RunUntil(() => layers.Last<ShowNewEquipAnimViewModel>() != null);

                var show = layers.Last<ShowNewEquipAnimViewModel>();
                Assert.Equal(2410, show.Equip.Id);
                var anim = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("ShowNewEquipAnim"), show);
                Assert.Equal("Oak Staff", anim.transform.Find("TxtName").GetComponent<TMPro.TextMeshProUGUI>().text);
                Assert.NotNull(Service<EquipService>.Instance.GetUserEquipById(2410));
            }
        }
    }
}
