using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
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
        private readonly SocialSupport _support = new SocialSupport(
            ("USER_GET_INFO_COMMON", "{\"userInfos\":[{\"_id\":7,\"nickname\":\"Aria\",\"level\":35}]}"),
            ("FRIEND_VISIT", "{\"arenaHeroes\":[{\"_id\":1,\"masterId\":3},{\"_id\":2,\"masterId\":4}],\"raidHeroes1\":[{\"_id\":3,\"masterId\":4}]}"),
            ("FRIEND_INVITE", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserFriend\":{\"9\":{\"_id\":9,\"friendId\":7,\"invited\":false,\"friendStatus\":\"REQUEST\"}}},\"deleteMap\":{}}}"),
            ("FRIEND_VIEW_HEROES", "{\"heroes\":[{\"_id\":1,\"masterId\":3}],\"equips\":[]}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        private void Start()
        {
            _support.Login();
            SocialSupport.AddSimpleLayer();
            SocialSupport.PutUser("{\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\"}},\"UserMoney\":{\"1\":{\"_id\":1}}}");
            SocialSupport.PutMaster("{\"type\":\"MasterSettingFriend\",\"data\":{\"id\":1,\"MaxFriend\":30,\"MaxRequestOut\":1}}",
                "{\"type\":\"MasterSettingUser\",\"data\":{\"id\":1,\"MaxHonor\":1000}}");
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<SocialSubSystemLoader>();
            kernel.AddComponent<HeroSubSystemLoader>();
            kernel.AddComponent<BattleSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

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
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
            {
                Service<UserFriendService>.Instance.GoHome(7);
                TestSupport.RunUntil(() => opened != null);
            }
            var screen = MVVMKernelExtensions.CreateViewModel<FriendScreenViewModel>();
            new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("FriendScreen"), screen);
            opened.BeforeShow(screen);
            TestSupport.RunUntil(() => screen.ListHero.Count == 5);
            Assert.Equal("Aria", screen.Nickname);
            Assert.True(screen.ShowAdd);
            Assert.False(screen.AlreadyFriend);

            screen.ExecuteLoadArenaDeck();
            Assert.Equal(new long[] { 3, 4 }, screen.ListHero.Where(h => h.Visible).Select(h => h.Hero.MasterId).ToArray());
            screen.ExecuteLoadRaidDeck1();
            Assert.Equal("RaidDeck", screen.DeckName);
            Assert.Single(screen.ListHero.Where(h => h.Visible));

            ConfirmYes(screen.ExecuteAddFriend);
            TestSupport.RunUntil(() => !screen.ShowAdd);
            Assert.Equal(new long[] { 7 }, Service<UserFriendService>.Instance.GetSendingListId().ToArray());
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
            Assert.Equal(typeof(FriendHeroScreenViewModel), opened.ContentType);
        }

        [Fact]
        public void TheFriendRequestPopupSendsTheRequestToTheBattlesLeaderAndCloses()
        {
            Start();
            var popup = MVVMKernelExtensions.CreateViewModel<FriendRequestViewModel>();
            popup.Leader = new LeaderHelper { UserId = 7, UserName = "Aria" };
            bool called = false;
            popup.Callback = () => called = true;
            var closed = new List<ClosePopupCommand>();
            using (uFrameKernel.EventAggregator.GetEvent<ClosePopupCommand>().Subscribe(c => closed.Add(c)))
            {
                ConfirmYes(popup.ExecuteAddFriendRequest);
                TestSupport.RunUntil(() => called);
            }
            Assert.Contains(closed, c => c.ContentType == typeof(FriendRequestViewModel));
            Assert.Equal(new long[] { 7 }, Service<UserFriendService>.Instance.GetSendingListId().ToArray());
        }
    }
}
