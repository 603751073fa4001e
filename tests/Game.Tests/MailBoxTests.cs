/*
 * The mail box tests all share one SocialSupport, set up with a canned MAIL_CLAIM_ALL answer and
 * disposed after each test. Master and user rows are put in first, and then the kernel is loaded:
 * through LoadKernel with the mail box and reward subsystems, or through CommonScene.Build for the
 * stats test. View models are then driven directly or by taps on the instantiated MailBox prefab.
 * Subscriptions collect the open screen and open popup commands that are published. Each command's
 * OnCreatedViewModel is run on a fresh view model to read what the screen or popup would show.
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

namespace Game.Tests
{
    // The mail box through MailBoxSubSystemLoader: the honor tab lists the unexpired honor mails, a
    // row's button opens the confirm popup, claim all asks the server stand-in, whose answer takes
    // the mails away and shows the honor in the reward popup; a reward package makes a mail of each
    // of its rewards; a summon ticket's mail draws its hero or equip into the user's data and shows
    // it; the new hero screen shows the hero's stats from the stat row of the rarity it got (the
    // nearest the hero has).
    [Collection("Engine")]
    public class MailBoxTests : IDisposable
    {
        private readonly SocialSupport _support = new SocialSupport(("MAIL_CLAIM_ALL",
            "{\"honorDelta\":70,\"userContext\":{\"insertOrUpdateMap\":{},\"deleteMap\":{\"UserMail\":[1,2]}}}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        /// <summary>
        /// The Honor image row is put in before the kernel loads. Every test except the
        /// common-scene one loads through here.
        /// </summary>
        private static void LoadKernel()
        {
            SocialSupport.PutMaster("{\"type\":\"MasterSettingResource\",\"data\":{\"id\":1,\"Images\":[{\"Key\":\"Honor\",\"ItemId\":5}],\"Bundles\":[]}}");
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<MailBoxSubSystemLoader>();
            kernel.AddComponent<RewardSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

        /// <summary>
        /// This builds one UserMail member keyed by its id, to be spliced into a UserMail object.
        /// The tests treat an expireTime of 1600000000000 as expired and 4102444800000 as live.
        /// </summary>
        private static string Mail(long id, string reward, long expireTime)
        {
            return "\"" + id + "\":{\"_id\":" + id + ",\"senderType\":\"Arena\",\"subject\":\"Mail " + id + "\",\"expireTime\":" + expireTime + ",\"reward\":" + reward + "}";
        }

        [Fact]
        public void TheHonorTabListsItsLiveMailsAndClaimAllTakesThemAwayWithTheRewardShown()
        {
            _support.Login();
            string honor = "{\"Type\":\"Honor\",\"From\":50,\"To\":50}";
            // Mails 1 and 2 are live honor mails, 3 is an expired honor mail and 4 is a live gold
            // mail, so the honor tab should list only 1 and 2.
            SocialSupport.PutUser("{\"UserMail\":{" + Mail(1, honor, 4102444800000) + "," + Mail(2, honor, 4102444800000) + "," + Mail(3, honor, 1600000000000)
                + "," + Mail(4, "{\"Type\":\"Gold\",\"From\":5,\"To\":5}", 4102444800000) + "}}");
            LoadKernel();

            var box = MVVMKernelExtensions.CreateViewModel<MailBoxViewModel>();
            var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("MailBox"), box);
            Assert.Equal(new[] { "Mail 1", "Mail 2" }, box.MailItems.Select(m => m.FeatureName).ToArray());
            var claimAll = view.transform.Find("ButtonClaimAll").GetComponent<Button>();
            Assert.True(claimAll.interactable);

            var popups = new List<OpenPopupCommand>();
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => popups.Add(c)))
            {
                // GetChild(1) is the second row, Mail 2, and the confirm popup must carry that
                // row's name rather than the first row's.
                EventSystem.Tap(view.transform.Find("MailItems").GetChild(1).Find("ButtonClaim").gameObject);
                var confirm = Assert.IsType<MailBoxConfirmViewModel>(popups.Single().ContentModel);
                Assert.Equal("Mail 2", confirm.FeatureName);

                ButtonCommon.Reset();
                EventSystem.Tap(claimAll.gameObject);
                TestSupport.RunUntil(() => popups.Any(c => c.ContentType == typeof(ShowItemRewardViewModel)));
            }
            var reward = new ShowItemRewardViewModel(string.Empty);
            // The command's callback fills a fresh reward view model. It shows the answer's
            // honorDelta of 70, not the 50 each of the claimed mails holds.
            popups.Single(c => c.ContentType == typeof(ShowItemRewardViewModel)).OnCreatedViewModel(reward);
            Assert.Equal(RewardType.Honor, reward.Rewards.Single().Type);
            Assert.Equal(70, Convert.ToInt32(reward.Rewards.Single().Reward));
            Assert.Empty(box.MailItems);
            // With its mails gone, the claim-all button turns off.
            Assert.False(claimAll.interactable);
            // Only the two ids in the delete map leave the service; the expired honor mail and the
            // gold mail stay.
            Assert.Equal(new long[] { 3, 4 }, Service<MailService>.Instance.GetAllMail().Select(m => m.Id).OrderBy(id => id).ToArray());
        }

        [Fact]
        public void ARewardPackagePutsEachOfItsRewardsInTheMailBox()
        {
            // Package 9 holds gold 100 and then honor 50.
            SocialSupport.PutMaster("{\"type\":\"MasterRewardPackage\",\"data\":{\"id\":9,\"Rewards\":[{\"Type\":\"Gold\",\"Number\":100},{\"Type\":\"Honor\",\"Number\":50}]}}");
            LoadKernel();

            Service<MailService>.Instance.CreateMailByRewardPackage(1, Service<RewardService>.Instance.GetMasterRewardPackageById(9), MailSenderType.Arena, "Arena");
            // Ordered by mail id, the rewards come out gold then honor, so each reward got its own
            // mail in the package's order.
            Assert.Equal(new[] { RewardType.Gold, RewardType.Honor }, Service<MailService>.Instance.GetAllMail().OrderBy(m => m.Id).Select(m => m.Reward.Type).ToArray());
        }

        [Fact]
        public void ASummonTicketGivesTheHeroOrEquipOfItsPackageAndShowsIt()
        {
            SocialSupport.PutMaster(
                "{\"type\":\"MasterSummonTicket\",\"data\":{\"id\":1,\"Name\":\"Hero ticket\",\"Packages\":[{\"PackageId\":10,\"Rate\":100}]}}",
                "{\"type\":\"MasterSummonTicket\",\"data\":{\"id\":2,\"Name\":\"Equip ticket\",\"Packages\":[{\"PackageId\":20,\"Rate\":100}]}}",
                "{\"type\":\"MasterItemPackage\",\"data\":{\"id\":10,\"ItemType\":\"Hero\",\"Heroes\":[{\"ItemId\":7,\"Rate\":100,\"Five\":100}]}}",
                "{\"type\":\"MasterItemPackage\",\"data\":{\"id\":20,\"ItemType\":\"Equip\",\"Equips\":[{\"ItemId\":8,\"Rate\":100,\"One\":100}]}}",
                "{\"type\":\"MasterHero\",\"data\":{\"id\":7,\"Name\":\"Knight\",\"Stats\":[]}}",
                "{\"type\":\"MasterEquip\",\"data\":{\"id\":8,\"Name\":\"Sword\",\"FixedStats\":[],\"RandomizedStats\":[]}}");
            // TICKET is replaced with the ticket's id: 1 for the hero ticket and 2 for the equip
            // ticket.
            string ticket = "{\"Type\":\"SummonTicket\",\"ItemId\":TICKET,\"Number\":1}";
            SocialSupport.PutUser("{\"UserMail\":{" + Mail(1, ticket.Replace("TICKET", "1"), 4102444800000) + "," + Mail(2, ticket.Replace("TICKET", "2"), 4102444800000) + "}}");
            LoadKernel();

            var box = MVVMKernelExtensions.CreateViewModel<MailBoxViewModel>();
            // The summon tab lists the two ticket mails in id order. The hero ticket opens a
            // screen and the equip ticket opens a popup, so each list ends up with a single
            // command.
            box.ExecuteOpenSummonTab();
            var screens = new List<OpenScreenCommand>();
            var popups = new List<OpenPopupCommand>();
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => screens.Add(c)))
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => popups.Add(c)))
            {
                box.MailItems[0].ExecuteShowSummonTicketReward();
                box.MailItems[1].ExecuteShowSummonTicketReward();
            }

            var newHero = new ShowNewHeroViewModel(string.Empty);
            screens.Single().OnCreatedViewModel(newHero);
            Assert.Equal(7, newHero.UserHero.MasterId);
            // Package 10 weights only the Five rarity for hero 7, so the drawn hero is always
            // Five.
            Assert.Equal(RarityType.Five, newHero.UserHero.Rarity);
            // The drawn hero is the same object that now sits in the user data cache, not a copy.
            Assert.Same(newHero.UserHero, DataService<long, UserData>.Instance.GetAll<UserHero>().Single());

            var reward = new ShowItemRewardViewModel(string.Empty);
            popups.Single().OnCreatedViewModel(reward);
            // Package 20 weights only the One rarity for equip 8, and the popup shows it as an
            // equip reward.
            Assert.Equal(RewardType.Equip, reward.RewardType);
            var equip = Assert.IsType<UserEquip>(reward.Rewards.Single().Reward);
            Assert.Equal(8, equip.MasterId);
            Assert.Same(equip, DataService<long, UserData>.Instance.GetAll<UserEquip>().Single());
        }

        [Fact]
        public void TheHeroTicketsNewHeroScreenShowsTheHerosStats()
        {
            _support.Login();
            // Every master row of the ticket chain comes from SocialSupport.Shipped under id 2601,
            // along with the two setting rows, rather than from hand-written JSON.
            SocialSupport.PutMaster(new[] { ("MasterSummonTicket", 2601), ("MasterItemPackage", 2601), ("MasterHero", 2601), ("MasterHeroStat", 2601),
                ("MasterSettingResource", 1), ("MasterSettingScreen", 1) }.Select(row => SocialSupport.Shipped(row.Item1, row.Item2)).ToArray());
            SocialSupport.PutUser("{\"UserMail\":{" + Mail(1, "{\"Type\":\"SummonTicket\",\"ItemId\":2601,\"Number\":1}", 4102444800000) + "}}");
            var layers = CommonScene.Build(typeof(MailBoxSubSystemLoader), typeof(RewardSubSystemLoader), typeof(AnimationSubSystemLoader));

            var box = MVVMKernelExtensions.CreateViewModel<MailBoxViewModel>();
            box.ExecuteOpenSummonTab();
            box.MailItems.Single().ExecuteShowSummonTicketReward();
            // The test waits both for the new hero view to exist and for the screen transition to
            // finish before it reads the texts.
            TestSupport.RunUntil(() => CommonScene.Shown<ShowNewHeroView>() != null && !layers.InProgressScreen);
            var screen = CommonScene.Shown<ShowNewHeroView>();
            Assert.Equal("Mail Knight", screen._TxtHeroName.text);
            Assert.Equal(new[] { "900", "180", "90", "100" }, new[] { screen._TxtHP, screen._TxtATK, screen._TxtDEF, screen._TxtSPEED }.Select(t => t.text).ToArray());
        }

        [Fact]
        public void ATicketsHeroTakesTheNearestLowerRarityItsHeroHasAndThatRowsStats()
        {
            // Hero 7 has stat rows of rarity 3 and 6 only, while the package asks for Five. With
            // no Five row, the nearest lower one, rarity 3 in row 71, is taken: level 1, with 300
            // HP and 30 attack from its Min values.
            SocialSupport.PutMaster(
                "{\"type\":\"MasterSummonTicket\",\"data\":{\"id\":1,\"Name\":\"Hero ticket\",\"Packages\":[{\"PackageId\":10,\"Rate\":100}]}}",
                "{\"type\":\"MasterItemPackage\",\"data\":{\"id\":10,\"ItemType\":\"Hero\",\"Heroes\":[{\"ItemId\":7,\"Rate\":100,\"Five\":100}]}}",
                "{\"type\":\"MasterHero\",\"data\":{\"id\":7,\"Name\":\"Knight\",\"Stats\":[71,72]}}",
                "{\"type\":\"MasterHeroStat\",\"data\":{\"id\":71,\"Rarity\":3,\"MaxLevel\":30,\"MinHp\":300,\"MinAtk\":30,\"Skins\":[]}}",
                "{\"type\":\"MasterHeroStat\",\"data\":{\"id\":72,\"Rarity\":6,\"MaxLevel\":30,\"MinHp\":600,\"MinAtk\":60,\"Skins\":[]}}");
            LoadKernel();

            // ReceiveSummonTicket is called on the service directly, with no mail, screen or popup
            // involved.
            var hero = (UserHero)Service<RewardService>.Instance.ReceiveSummonTicket(1, "Mail").RewardObject.Reward;
            Assert.Equal(RarityType.Three, hero.Rarity);
            Assert.Equal(1, hero.Level);
            Assert.Equal(300, hero.HeathPoint);
            Assert.Equal(30, hero.PhysicAttack);
        }
    }
}
