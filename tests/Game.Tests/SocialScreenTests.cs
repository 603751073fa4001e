/*
 * Tests the social screen: a friend arena battle's continue on the reward screen schedules the
 * social screen, and the inbox tab's tap reaches the screen's command. They also test that a badge
 * view, rebound to a new model, follows only that model's badge types. EngineLoop is reset before
 * and after each test.
 */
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
    // the code leaves empty. A badge view of the social loader follows the badge types its model
    // lists.
    [Collection("Engine")]
    public class SocialScreenTests : IDisposable
    {
        public SocialScreenTests()
        {
            // Clears engine and button state left by earlier tests in the same collection.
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
            // A friend arena result drives which screen continue opens.
            reward.ViewModelObject = new BattleRewardViewModel(string.Empty) { ResultData = new BattleArenaFriendResultData { BattleType = BattleType.BattleArenaFriend } };
            OpenScreenCommand opened = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
                reward.GoContinueExecuted(new GoContinueCommand());
            Assert.Equal(typeof(SocialScreenViewModel), opened.ContentType);
            // Schedule set means the opening is queued rather than immediate.
            Assert.True(opened.Schedule);

            var screen = MVVMKernelExtensions.CreateViewModel<SocialScreenViewModel>();
            var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("SocialScreen"), screen);
            OpenTabInboxCommand tab = null;
            screen.OpenTabInbox.Subscribe(c => tab = c);
            EventSystem.Tap(view.transform.Find("Tabs/TabInbox").gameObject);
            // The command's sender is the screen model itself, and the inbox count stays 0.
            Assert.Same(screen, tab.Sender);
            Assert.Equal(0, screen.InCount);
        }

        [Fact]
        public void ABadgeViewBoundAgainFollowsOnlyTheTypesOfItsNewModel()
        {
            using (new SocialSupport())
            {
                var kernel = new GameObject("Kernel");
                kernel.AddComponent<uFrameKernel>();
                kernel.AddComponent<SocialSubSystemLoader>();
                TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
                // A type-3 badge count of 1, seeded before the view binds, is expected to show the
                // dot.
                SocialSupport.PutUser(@"{ ""UserBadgeNum"": { ""3"": { ""_id"": 3, ""type"": 3, ""number"": 1 } } }");

                var view = new GameObject("Badge").AddComponent<ComputeBadgeNumView>();
                view._Types = "3";
                view._ObjBadge = new GameObject("Dot");
                TestSupport.RunUntil(() => view.ComputeBadgeNum != null);
                Assert.True(view._ObjBadge.activeSelf);

                // The same badge given another row's model, which lists type 5 only: type 3's next
                // count leaves it hidden.
                var model = MVVMKernelExtensions.CreateViewModel<ComputeBadgeNumViewModel>();
                // The new model lists only type 5, so a later type-3 count of 2 keeps both the
                // model and the dot hidden.
                model.Types = "5";
                view.ViewModelObject = model;
                SocialSupport.PutUser(@"{ ""UserBadgeNum"": { ""3"": { ""_id"": 3, ""type"": 3, ""number"": 2 } } }");
                Assert.False(model.Visible);
                Assert.False(view._ObjBadge.activeSelf);
            }
        }
    }
}
