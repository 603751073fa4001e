/*
 * Loads master data and a kernel with CastleRushSubSystemLoader through a ModesGame, then drives
 * the view models directly. Each command runs inside _game.Published, whose result is the commands
 * of one type published during that call. Single() on each result asserts that exactly one such
 * command came out. Each follow-up view model is created by hand.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // Castle rush: the top popup's open closes it and then moves in to the screen; the screen's rank
    // info lists the rewards of each difficulty from the rush settings, and a reward's popup lists
    // its package.
    [Collection("Engine")]
    public class CastleRushScreenTests : IDisposable
    {
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        [Fact]
        public void TheTopPopupMovesInAndTheRankInfoListsEachDifficultysRewards()
        {
            // The rush rewards give difficulty 0 ranks 0 and 1 and difficulty 1 only rank 0, all
            // with package 2802. So the easy list gets two rewards, ranks S then A, and the normal
            // list gets one.
            _game.Master(@"
{ ""type"": ""MasterSettingRush"", ""id"": 1, ""data"": { ""id"": 1, ""Rewards"": [ { ""Difficulty"": 0, ""Rank"": 0, ""RewardPackageId"": 2802 }, { ""Difficulty"": 0, ""Rank"": 1, ""RewardPackageId"": 2802 }, { ""Difficulty"": 1, ""Rank"": 0, ""RewardPackageId"": 2802 } ] } },
{ ""type"": ""MasterRewardPackage"", ""id"": 2802, ""data"": { ""id"": 2802, ""Rewards"": [ { ""Type"": 4, ""Number"": 1000 }, { ""Type"": 5, ""Number"": 10 } ] } }");
            _game.Kernel(typeof(CastleRushSubSystemLoader));

            var top = MVVMKernelExtensions.CreateViewModel<CastleRushTopPopupViewModel>();
            bool movedIn = false;
            top.ExecuteMoveIn();
            // MoveInSuccess is set after ExecuteMoveIn and is still called later. Opening the rush
            // only publishes the close, and movedIn turns true only when the command's AfterClose
            // runs.
            top.MoveInSuccess = () => movedIn = true;
            var closed = _game.Published<ClosePopupCommand>(() => top.ExecuteOpenCastleRush()).Single();
            Assert.Equal(typeof(CastleRushTopPopupViewModel), closed.ContentType);
            Assert.False(movedIn);
            closed.AfterClose(top);
            Assert.True(movedIn);

            var screen = MVVMKernelExtensions.CreateViewModel<CastleRushScreenViewModel>();
            var opened = _game.Published<OpenPopupCommand>(() => screen.ExecuteOpenRankInfo()).Single();
            Assert.Equal(typeof(CastleRushRankInfoPopupViewModel), opened.ContentType);

            var info = MVVMKernelExtensions.CreateViewModel<CastleRushRankInfoPopupViewModel>();
            info.ExecuteLoadRewardEasy();
            info.ExecuteLoadRewardNormal();
            Assert.Equal(new[] { CastleRushRank.S, CastleRushRank.A }, info.ListRewardEasy.Select(r => r.Reward.Rank));
            Assert.Single(info.ListRewardNormal);

            var rewardPopup = _game.Published<OpenPopupCommand>(() => info.ListRewardEasy[0].ExecuteOpenReward()).Single();
            var reward = MVVMKernelExtensions.CreateViewModel<CastleRushRewardInfoPopupViewModel>();
            rewardPopup.OnCreatedViewModel(reward);
            reward.ExecuteLoadListReward();
            // Package 2802's reward types 4 and 5 come out as Gold and Ruby, in the package's
            // order.
            Assert.Equal(new[] { RewardType.Gold, RewardType.Ruby }, reward.ListReward.Select(r => r.Reward.Type));
        }
    }
}
