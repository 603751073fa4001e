/*
 * The test seeds equipment, master and user rows and logs in, then builds the common scene with
 * the equip, mail box and reward loaders and opens the mail box by a published command. It opens
 * the summon tab's only mail and checks the popup, then closes it. It then sets a canned
 * MAIL_CLAIM_ALL reply and claims everything on the other tab, checking the popup again.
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
    // The item reward popup (ShowItemRewardView, ShowItemRewardController) from the mail box on the
    // common scene's layer manager: it loads what was received when it shows, and lists the piece
    // an equipment ticket gave, then the one a claim-all of the other tab gave, with its name.
    [Collection("Engine")]
    public class ItemRewardTests : EquipWorld
    {
        /// <summary>
        /// Builds one entry of the UserMail map, keyed by the id as a string; for example Mail(2,
        /// r) gives "2":{"_id":2,...,"subject":"Mail 2",...,"reward":r}. The reward text is spliced
        /// in raw, so it must be valid JSON itself.
        /// </summary>
        private static string Mail(long id, string reward)
        {
            return "\"" + id + "\":{\"_id\":" + id + ",\"senderType\":\"Shop\",\"subject\":\"Mail " + id + "\",\"expireTime\":4102444800000,\"reward\":" + reward + "}";
        }

        /// <summary>The reward popup once it names that piece and lists one row holding it.</summary>
        private static EquipView ListedRow(string name)
        {
            // The popup fills its rows after it shows, so all four conditions are awaited; the
            // last makes sure the row has its user equip bound, not just its view created.
            TestSupport.RunUntil(() => CommonScene.Shown<ShowItemRewardView>() != null
                && CommonScene.Shown<ShowItemRewardView>().transform.Find("RewardName").GetComponent<TMPro.TextMeshProUGUI>().text == name
                && CommonScene.Shown<ShowItemRewardView>().GetComponentsInChildren<EquipView>().Length == 1
                && CommonScene.Shown<ShowItemRewardView>().GetComponentInChildren<EquipView>().Equip.UserEquip != null);
            return CommonScene.Shown<ShowItemRewardView>().GetComponentInChildren<EquipView>();
        }

        [Fact]
        public void TheTicketsPieceAndTheClaimedPieceAreListedByName()
        {
            ThreeEquips();
            // Ticket 2 opens package 20, whose only equip is master 2402 at rate 100, so opening
            // the ticket always yields a 2402 piece. Mail 1 carries that ticket and mail 2 an
            // equip of master 2401.
            Master<MasterSettingResource>("{\"id\":1,\"Images\":[{\"Key\":\"SummonTicket\",\"ItemId\":5}],\"Bundles\":[]}");
            Master<MasterSummonTicket>("{\"id\":2,\"Name\":\"Equip ticket\",\"Packages\":[{\"PackageId\":20,\"Rate\":100}]}");
            Master<MasterItemPackage>("{\"id\":20,\"ItemType\":\"Equip\",\"Equips\":[{\"ItemId\":2402,\"Rate\":100,\"One\":100}]}");
            UserRows("{\"UserMail\":{" + Mail(1, "{\"Type\":\"SummonTicket\",\"ItemId\":2,\"Number\":1}") + "," + Mail(2, "{\"Type\":\"Equip\",\"ItemId\":2401,\"Number\":1}") + "}}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(MailBoxSubSystemLoader), typeof(RewardSubSystemLoader));
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(MailBoxViewModel) });
            TestSupport.RunUntil(() => CommonScene.Shown<MailBoxView>() != null && !layers.InProgressScreen);
            var box = CommonScene.Shown<MailBoxView>();

            Tap(box, "Tabs/TabSummon");
            // Only mail 1 belongs on the summon tab.
            TestSupport.RunUntil(() => box.transform.Find("MailItems").childCount == 1);
            Tap(box.transform.Find("MailItems").GetChild(0), "ButtonOpenTicket");
            Assert.Equal(2402, ListedRow("Oak Staff").Equip.UserEquip.MasterId);
            Tap(CommonScene.Shown<ShowItemRewardView>(), "ButtonExit");
            // Waiting until no popup remains keeps the next ListedRow from matching the closed
            // ticket popup.
            TestSupport.RunUntil(() => layers.CurrentPopup == null);

            // The canned reply inserts user equip 2410 of master 2401 and deletes mail 2, which is
            // what the claim-all should then show.
            Answer("MAIL_CLAIM_ALL", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2410\":{\"_id\":2410,\"masterId\":2401,\"level\":1}}},\"deleteMap\":{\"UserMail\":[2]}}}");
            Tap(box, "Tabs/TabOther");
            Tap(box, "ButtonClaimAll");
            // Id 2410 shows that the popup lists the claimed piece, and the next check shows that
            // the equip service has it too.
            Assert.Equal(2410, ListedRow("Short Sword").Equip.UserEquip.Id);
            Assert.NotNull(Service<EquipService>.Instance.GetUserEquipById(2410));
        }
    }
}
