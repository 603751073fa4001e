/*
 * Each test builds its own SocialSupport with canned answers per subcommand, and Dispose releases
 * it. Start logs in and puts the user and friend settings. It then either builds the common scene
 * and returns the layer manager, or loads a bare kernel and returns null. Without layers, a test
 * catches the OpenScreenCommand from the event aggregator and instantiates the view itself. With
 * layers, GoHome and OpenHeroList wait on the layer manager instead. ConfirmYes catches the
 * confirm popup's command around an action and calls its Yes callback in place of a tap.
 */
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
    // A player's friend screen as UserFriendService.GoHome opens it (USER_GET_INFO_COMMON, then
    // FRIEND_VISIT): the player's decks in its five slots, a friend request sent once and refused by
    // the code at the request-out limit, honor sent, the player's heroes asked for; and the friend
    // request popup a battle's end opens, which sends the request and closes.
    [Collection("Engine")]
    public class FriendScreenTests : IDisposable
    {
        /// <summary>
        /// User 7 is Aria, level 35. Her arena deck holds masters 3 and 4, and her first raid deck
        /// holds master 4. FRIEND_INVITE answers with a REQUEST row for friend 7.
        /// </summary>
        private readonly SocialSupport _support = new SocialSupport(
            ("USER_GET_INFO_COMMON", "{\"userInfos\":[{\"_id\":7,\"nickname\":\"Aria\",\"level\":35}]}"),
            ("FRIEND_VISIT", "{\"arenaHeroes\":[{\"_id\":1,\"masterId\":3},{\"_id\":2,\"masterId\":4}],\"raidHeroes1\":[{\"_id\":3,\"masterId\":4}]}"),
            ("FRIEND_INVITE", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserFriend\":{\"9\":{\"_id\":9,\"friendId\":7,\"invited\":false,\"friendStatus\":\"REQUEST\"}}},\"deleteMap\":{}}}"),
            ("FRIEND_VIEW_HEROES", "{\"heroes\":[{\"_id\":1,\"masterId\":3,\"level\":5},{\"_id\":2,\"masterId\":4,\"level\":9}],\"equips\":[]}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        /// <summary>The user and the friend settings; the kernel with the social, hero and battle loaders, and with layers the layer manager the screens open in.</summary>
        private LayerManagerViewModel Start(bool layers = false)
        {
            _support.Login();
            // The order is login, then the simple layer, then the user rows and the masters. The
            // settings include MaxHonor 1000.
            SocialSupport.AddSimpleLayer();
            SocialSupport.PutUser("{\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\"}},\"UserMoney\":{\"1\":{\"_id\":1}}}");
            SocialSupport.PutMaster(SocialSupport.Shipped("MasterSettingFriend", 2601),
                "{\"type\":\"MasterSettingUser\",\"data\":{\"id\":1,\"MaxHonor\":1000}}");
            // With layers, the hero-box loader is added so the friend's hero list can be shown.
            if (layers)
                return CommonScene.Build(typeof(SocialSubSystemLoader), typeof(HeroSubSystemLoader), typeof(HeroBoxSubSystemLoader), typeof(BattleSubSystemLoader));
            // The bare kernel has no hero-box loader, so only view models can be driven, with no
            // layered screens.
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<SocialSubSystemLoader>();
            kernel.AddComponent<HeroSubSystemLoader>();
            kernel.AddComponent<BattleSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
            return null;
        }

        /// <summary>Player 7's home as GoHome opens it, shown once its hero slots are made.</summary>
        private static FriendScreenViewBase GoHome(LayerManagerViewModel layers)
        {
            Service<UserFriendService>.Instance.GoHome(7);
            // Waits for the screen and for the layer manager to finish the transition. Both
            // requests have been answered by then.
            TestSupport.RunUntil(() => CommonScene.Shown<FriendScreenViewBase>() != null && !layers.InProgressScreen);
            return CommonScene.Shown<FriendScreenViewBase>();
        }

        /// <summary>The friend's hero list from his home's button, shown once its hero box has loaded.</summary>
        private static FriendHeroScreenView OpenHeroList(LayerManagerViewModel layers)
        {
            // Hero masters 3 and 4 link to stats 30 and 40. They are put before the tap so the
            // hero box can show Kaede and Ren.
            SocialSupport.PutMaster("{\"type\":\"MasterHero\",\"data\":{\"id\":3,\"Name\":\"Kaede\",\"Stats\":[30]}}",
                "{\"type\":\"MasterHero\",\"data\":{\"id\":4,\"Name\":\"Ren\",\"Stats\":[40]}}",
                "{\"type\":\"MasterHeroStat\",\"data\":{\"id\":30,\"Name\":\"Kaede\",\"Rarity\":1,\"MaxLevel\":30,\"MinHp\":300,\"MaxHp\":900,\"Skins\":[]}}",
                "{\"type\":\"MasterHeroStat\",\"data\":{\"id\":40,\"Name\":\"Ren\",\"Rarity\":1,\"MaxLevel\":30,\"MinHp\":350,\"MaxHp\":1000,\"Skins\":[]}}");
            TestSupport.Tap(GoHome(layers), "ButtonHeroList");
            // A non-null CurHero means the hero box has picked a hero, so the list is ready to
            // check.
            TestSupport.RunUntil(() => CommonScene.Shown<FriendHeroScreenView>() != null && !layers.InProgressScreen
                && CommonScene.Shown<FriendHeroScreenView>().FriendHeroScreen.CurHero != null);
            return CommonScene.Shown<FriendHeroScreenView>();
        }

        /// <summary>
        /// The subscription ends when the action returns, so it only catches a confirm that the
        /// action raises at once. The assert fails if there is none.
        /// </summary>
        private static void ConfirmYes(Action action)
        {
            OpenConfirmPopupCommand confirm = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenConfirmPopupCommand>().Subscribe(c => confirm = c))
                action();
            Assert.NotNull(confirm);
            confirm.CallbackYes();
        }

        [Fact]
        public void AVisitedPlayerShowsDecksTakesOneFriendRequestAndHonor()
        {
            Start();
            OpenScreenCommand opened = null;
            // Without a layer manager, the screen command is caught here and the test shows the
            // screen itself.
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
            {
                Service<UserFriendService>.Instance.GoHome(7);
                TestSupport.RunUntil(() => opened != null);
            }
            // The view model and the FriendScreen prefab's view are made by hand. BeforeShow is
            // then given the view model, and the test waits for ListHero to be filled.
            var screen = MVVMKernelExtensions.CreateViewModel<FriendScreenViewModel>();
            new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("FriendScreen"), screen);
            opened.BeforeShow(screen);
            // Five entries, one for each deck slot. The deck chosen decides which of them are
            // visible.
            TestSupport.RunUntil(() => screen.ListHero.Count == 5);
            Assert.Equal("Aria", screen.Nickname);
            Assert.True(screen.ShowAdd);
            Assert.False(screen.AlreadyFriend);

            screen.ExecuteLoadArenaDeck();
            // The arena deck shows masters 3 and 4. The other three slots are hidden.
            Assert.Equal(new long[] { 3, 4 }, screen.ListHero.Where(h => h.Visible).Select(h => h.Hero.MasterId).ToArray());
            screen.ExecuteLoadRaidDeck1();
            Assert.Equal("RaidDeck", screen.DeckName);
            Assert.Single(screen.ListHero.Where(h => h.Visible));

            // The first request is confirmed. ShowAdd goes false once the REQUEST row from
            // FRIEND_INVITE arrives, and player 7 then appears in the sending list.
            ConfirmYes(screen.ExecuteAddFriend);
            TestSupport.RunUntil(() => !screen.ShowAdd);
            Assert.Equal(new long[] { 7 }, Service<UserFriendService>.Instance.GetSendingListId().ToArray());
            // A second request is refused with no confirm. The message is compared through
            // Localize.Get, so the test does not depend on the translated text.
            screen.ExecuteAddFriend();
            TestSupport.RunUntil(() => SocialSupport.Message() != null);
            Assert.Equal(Localize.Get("MAX_REQUEST_LIST"), SocialSupport.Message());
            SocialSupport.CloseMessage();

            ConfirmYes(screen.ExecuteSendHonor);
            opened = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
            {
                screen.ExecuteOpenHeroList();
                TestSupport.RunUntil(() => opened != null);
            }
            // The hero-list button opens the friend-hero screen.
            Assert.Equal(typeof(FriendHeroScreenViewModel), opened.ContentType);
        }

        [Fact]
        public void AFriendsHeroListShowsHisHeroesInTheHeroBoxWithOnePicked()
        {
            var layers = Start(true);
            var screen = OpenHeroList(layers).FriendHeroScreen;

            Assert.Equal(typeof(FriendHeroScreenViewModel), layers.CurrentScreen);
            // The hero box shows the friend's heroes from its custom list, not the player's own.
            Assert.True(screen.HeroBox.IsUseCustomList);
            // The list is sorted before comparing, so the order it is built in does not matter.
            Assert.Equal(new long[] { 3, 4 }, screen.HeroBox.HeroCustomList.Select(i => i.Hero.MasterId).OrderBy(id => id).ToArray());
            // Only icons that are active and enabled count.
            var icons = UnityEngine.Object.FindObjectsOfType<HeroIconView>().Where(v => v.isActiveAndEnabled).ToList();
            Assert.Equal(new[] { "Kaede", "Ren" }, icons.Select(v => v.HeroIcon.Name).OrderBy(n => n).ToArray());
            // The first hero in the list starts out as the current hero and is shown as Selected.
            Assert.Same(screen.HeroBox.HeroCustomList[0].Hero, screen.CurHero);
            Assert.Equal(HeroIconStatusType.Selected, screen.HeroBox.HeroCustomList[0].ViewModel.IconStatus);
        }

        [Fact]
        public void AnotherHeroTappedInTheFriendsBoxIsPickedAndTheFirstIsNoLongerSelected()
        {
            var layers = Start(true);
            var screen = OpenHeroList(layers).FriendHeroScreen;
            var first = screen.HeroBox.HeroCustomList[0];
            var second = screen.HeroBox.HeroCustomList[1];

            // Waits until no button is processing before the tap. The tap's result is then
            // asserted to be true.
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(UnityEngine.Object.FindObjectsOfType<HeroIconView>().Single(v => v.isActiveAndEnabled && v.HeroIcon.Hero == second.Hero).gameObject));
            Assert.Same(second.Hero, screen.CurHero);
            // The earlier pick returns to Normal, so only one icon is Selected at a time.
            Assert.Equal(HeroIconStatusType.Normal, first.IconStatus);
            Assert.Equal(HeroIconStatusType.Selected, second.ViewModel.IconStatus);
        }

        /// <summary>Player 7's home, a friend never sent honor, with the send's answer recording the time it was sent.</summary>
        private FriendScreenViewBase GoHomeOfAFriendNeverSentHonor(LayerManagerViewModel layers)
        {
            // Friend 7 is already a FRIEND with lastTimeSendHonor 0, so AlreadyFriend holds and
            // there is no wait before honor can be sent.
            SocialSupport.PutUser("{\"UserFriend\":{\"9\":{\"_id\":9,\"friendId\":7,\"friendStatus\":\"FRIEND\",\"lastTimeSendHonor\":0}}}");
            // Written before GoHome, so the send's answer is ready when the confirm goes through.
            _support.Answer("FRIEND_SEND_HONOR", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserFriend\":{\"9\":{\"_id\":9,\"friendId\":7,\"friendStatus\":\"FRIEND\",\"lastTimeSendHonor\":\"$now\"}}},\"deleteMap\":{}}}");
            return GoHome(layers);
        }

        [Fact]
        public void AFriendNeverSentHonorCanBeSentItNowAndOnceSentWaitsTheSettingsHoursForTheNext()
        {
            var screen = GoHomeOfAFriendNeverSentHonor(Start(true)).FriendScreen;
            Assert.True(screen.AlreadyFriend);
            // A never-sent friend has no time left to wait.
            Assert.Equal(0, screen.RemainSendPointTime);
            Assert.True(Service<UserFriendService>.Instance.CanSendHonor(7));

            ConfirmYes(screen.ExecuteSendHonor);
            TestSupport.RunUntil(() => screen.RemainSendPointTime > 0);
            // The range allows for time passing between the send and the check. Right after
            // sending, the wait has just started and is between 23 and 24 hours in milliseconds.
            Assert.InRange(screen.RemainSendPointTime, 23 * TimeHelper.MILISECOND_IN_HOUR, 24 * TimeHelper.MILISECOND_IN_HOUR);
            Assert.False(Service<UserFriendService>.Instance.CanSendHonor(7));
        }

        [Fact]
        public void OnceHonorIsSentItsSendButtonGivesWayToTheTimeLeft()
        {
            var view = GoHomeOfAFriendNeverSentHonor(Start(true));
            var send = view.transform.Find("SendHonor").gameObject;
            var remain = view.transform.Find("RemainTime").gameObject;
            Assert.True(send.activeSelf);
            Assert.False(remain.activeSelf);

            // Tapping the SendHonor button goes through the same confirm as ExecuteSendHonor.
            ConfirmYes(() => TestSupport.Tap(view, "SendHonor"));
            TestSupport.RunUntil(() => view.FriendScreen.RemainSendPointTime > 0);
            Assert.False(send.activeSelf);
            Assert.True(remain.activeSelf);
            // Because the remaining time is just under 24 hours, the text starts with a count of
            // 23.
            Assert.StartsWith("23時間", remain.GetComponent<TMPro.TextMeshProUGUI>().text);
        }

        [Fact]
        public void TheFriendRequestPopupSendsTheRequestToTheBattlesLeaderAndCloses()
        {
            Start();
            var popup = MVVMKernelExtensions.CreateViewModel<FriendRequestViewModel>();
            // The battle's leader is user 7, the one the request goes to.
            popup.Leader = new LeaderHelper { UserId = 7, UserName = "Aria" };
            bool called = false;
            popup.Callback = () => called = true;
            var closed = new List<ClosePopupCommand>();
            // Collects every close raised during the request, so the assert below finds the
            // popup's own close among them.
            using (uFrameKernel.EventAggregator.GetEvent<ClosePopupCommand>().Subscribe(c => closed.Add(c)))
            {
                ConfirmYes(popup.ExecuteAddFriendRequest);
                TestSupport.RunUntil(() => called);
            }
            Assert.Contains(closed, c => c.ContentType == typeof(FriendRequestViewModel));
            // User 7 is in the sending list, from the FRIEND_INVITE answer.
            Assert.Equal(new long[] { 7 }, Service<UserFriendService>.Instance.GetSendingListId().ToArray());
        }
    }
}
