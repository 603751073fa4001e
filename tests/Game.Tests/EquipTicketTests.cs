/*
 * The single test builds the scene with the equipment and animation loaders. It publishes an
 * OpenScreenCommand whose BeforeShow hook puts the offered pieces and a mail id on the list view
 * model, then waits for both offer rows. Choosing a row and confirming first runs into the
 * full-box check. Once the user's slot expansion is raised and the claim reply is registered, the
 * same confirm tap shows the new-equipment animation and the service holds the new piece.
 */
using System;
using System.Collections.Generic;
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
    // An equipment ticket's choice list on the common scene's layer manager (its prefab,
    // EquipChooseTicketListController): a full box stops the claim and offers to sell or expand;
    // with room, the chosen piece is claimed and the server's new equipment shows in ShowNewEquipAnim.
    [Collection("Engine")]
    public class EquipTicketTests : EquipWorld
    {
        [Fact]
        public void TheChosenEquipmentIsClaimedAndShownUnlessTheBoxIsFull()
        {
            ThreeEquips();
            // A default equip slot count of 2 against the fixture's three pieces makes the box
            // full for the first claim.
            Master<MasterSettingUser>("{\"id\":1,\"DefaultHeroSlot\":50,\"DefaultEquipSlot\":2,\"DefaultHeroMaterialSlot\":50}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(AnimationSubSystemLoader));
            // Each offer view model carries only a master id on its UserEquip, and its row shows
            // that master's name.
            var offers = new List<EquipChooseTicketInListViewModel>();
            foreach (long master in new long[] { 2402, 2403 })
            {
                var offered = MVVMKernelExtensions.CreateViewModel<EquipChooseTicketInListViewModel>();
                offered.UserEquip = new UserEquip { MasterId = master };
                offers.Add(offered);
            }
            // Opened as the debug panel's ticket entry opens it, the offers set before it shows.
            uFrameKernel.Instance.Publish(new OpenScreenCommand
            {
                ContentType = typeof(EquipChooseTicketListViewModel),
                BeforeShow = m => { ((EquipChooseTicketListViewModel)m).lstEquip = offers; ((EquipChooseTicketListViewModel)m).userMailId = 77; }
            });
            TestSupport.RunUntil(() => CommonScene.Shown<EquipChooseTicketListView>() != null && CommonScene.Shown<EquipChooseTicketListView>().GetComponentsInChildren<EquipChooseTicketInListView>().Length == 2);
            var screen = CommonScene.Shown<EquipChooseTicketListView>();
            var list = screen.EquipChooseTicketList;
            var rows = screen.GetComponentsInChildren<EquipChooseTicketInListView>();
            // Names come from masters 2402 and 2403, in offer order.
            Assert.Equal(new[] { "Oak Staff", "Leather Armor" }, rows.Select(r => r.transform.Find("TxtName").GetComponent<Text>().text));

            // Tapping the row itself makes it the current choice, and curentEquip holds that same
            // view model instance.
            Tap(rows[0], ".");
            Assert.Same(offers[0], list.curentEquip);
            Tap(screen, "ButtonConfirm");
            TestSupport.RunUntil(() => CommonScene.Shown<ConfirmPopupSystemView>() != null);
            Assert.Equal("FullEquipBoxMessage", CommonScene.Shown<ConfirmPopupSystemView>().transform.Find("TextContent").GetComponent<Text>().text);

            // Raising expandEquipSlot to 5 gives room for the claim. The reply carries the new
            // piece 2410 and also inserts it into the user data.
            UserRows("{\"UserInfo\":{\"1\":{\"_id\":1,\"expandEquipSlot\":5}}}");
            Answer("MAIL_CLAIM_SUMMON_SELECT_TICKET", "{\"userEquip\":{\"_id\":2410,\"masterId\":2402,\"level\":0,\"stats\":[{\"statType\":\"MagicAtk\",\"value\":12,\"isFixed\":true}]},"
                + "\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2410\":{\"_id\":2410,\"masterId\":2402,\"level\":0}}},\"deleteMap\":{}}}");
            Tap(screen, "ButtonConfirm");
            TestSupport.RunUntil(() => CommonScene.Shown<ShowNewEquipAnimView>() != null);
            var show = CommonScene.Shown<ShowNewEquipAnimView>();
            // The animation shows the reply's piece 2410 with the name of its master, 2402.
            Assert.Equal(2410, show.ShowNewEquipAnim.Equip.Id);
            Assert.Equal("Oak Staff", show.transform.Find("TxtName").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.NotNull(Service<EquipService>.Instance.GetUserEquipById(2410));
        }
    }
}
