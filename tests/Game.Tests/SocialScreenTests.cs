using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The social screen: a friend's arena battle goes on from its reward screen to the social
    // screen (scheduled after the battle); the screen's tabs reach its controller, whose handlers
    // the code leaves empty.
    [Collection("Engine")]
    public class SocialScreenTests : IDisposable
    {
        public SocialScreenTests()
        {
            EngineLoop.Reset();
            ButtonCommon.Reset();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
        }

        [Fact]
        public void AFriendsArenaBattleGoesOnToTheSocialScreenWhoseTabsReachItsController()
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<SocialSubSystemLoader>();
            kernel.AddComponent<BattleSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var reward = new GameObject("BattleReward").AddComponent<BattleRewardView>();
            // The result's battle type, an arena battle against a friend, decides where Continue
            // goes.
            reward.ViewModelObject = new BattleRewardViewModel(string.Empty) { ResultData = new BattleArenaFriendResultData { BattleType = BattleType.BattleArenaFriend } };
            OpenScreenCommand opened = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
                reward.GoContinueExecuted(new GoContinueCommand());
            Assert.Equal(typeof(SocialScreenViewModel), opened.ContentType);
            // Schedule: the social screen opens after the battle rather than at once.
            Assert.True(opened.Schedule);

            var screen = MVVMKernelExtensions.CreateViewModel<SocialScreenViewModel>();
            var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("SocialScreen"), screen);
            OpenTabInboxCommand tab = null;
            screen.OpenTabInbox.Subscribe(c => tab = c);
            // The tab's command reaches the controller with the screen as its sender.
            EventSystem.Tap(view.transform.Find("Tabs/TabInbox").gameObject);
            Assert.Same(screen, tab.Sender);
            // The count stays 0 because the controller's handlers do nothing.
            Assert.Equal(0, screen.InCount);
        }
    }
}
