using System;
using System.Linq;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // The castle tower's screens: its rewards button opens the floor list (each floor by its number)
    // as a popup of its own, which its close closes; its detail lists the current floor's enemies and the rewards it may
    // drop, each enemy once for each rarity across the floor's waves, each reward once across its
    // four drop lists.
    [Collection("Engine")]
    public class CastleTowerDetailTests
    {
        [Fact]
        public void TheRewardsOpenTheNumberedFloorListWhoseCloseClosesItAndTheDetailShowsTimesPlayedAndListsTheFloorsEnemiesAndRewards()
        {
            using (new HeroGame())
            {
                var layers = CommonScene.Build();
                var tower = MVVMKernelExtensions.CreateViewModel<CastleTowerViewModel>();
                tower.ExecuteShowTowerRewards();
                TestSupport.RunUntil(() => layers.CurrentPopup == typeof(CastleTowerListViewModel) && CommonScene.Shown<TowerFloorView>() != null);
                var list = CommonScene.Shown<CastleTowerListView>();
                Assert.Equal(3, list.CastleTowerList.Floors.Count);
                // The texts table, read as the start reads it (TestSupport.NewGame), gives each floor its number.
                Assert.Equal(new[] { "Floor 1", "Floor 2", "Floor 3" }, list.GetComponentsInChildren<TowerFloorView>().Select(f => f.LbName.text));
                TestSupport.Tap(list, "ButtonClose");
                TestSupport.RunUntil(() => layers.CurrentPopup == null);

                tower.ExecuteShowTowerDetail();
                TestSupport.RunUntil(() => layers.CurrentPopup == typeof(CastleTowerDetailViewModel));
                var detail = CommonScene.Shown<CastleTowerDetailView>().CastleTowerDetail;
                Assert.Equal("Played 0 times", CommonScene.Shown<CastleTowerDetailView>().LbPlayTimes.text);
                TestSupport.RunUntil(() => detail.Enemies.Count > 0);
                Assert.Equal("Stage 2", detail.Stage.Master.Name);
                Assert.Equal(new[] { "Goblin" }, detail.Enemies.Select(e => e.Name));
                Assert.Equal(200, detail.Rewards.Single().Reward.From);
            }
        }

        [Fact]
        public void EachEnemyShowsOnceForEachRarityAcrossTheWavesAndEachRewardOnce()
        {
            using (new HeroGame())
            {
                SocialSupport.PutMaster(@"{ ""type"": ""MasterCastleStage"", ""data"": { ""id"": 2802, ""Name"": ""Stage 3"", ""Waves"": [ 2801, 2802, 2801 ],
                    ""DropRewards"": [ { ""Type"": 4, ""From"": 300, ""To"": 300 } ], ""DropRewards2"": [ { ""Type"": 4, ""From"": 500, ""To"": 500 } ], ""DropRewards3"": [ { ""Type"": 5, ""From"": 5, ""To"": 5 } ], ""DropRewards4"": [] } }");
                var detail = MVVMKernelExtensions.CreateViewModel<CastleTowerDetailViewModel>();
                detail.Stage = Service<TowerService>.Instance.GetOrCreateUserTowerStage(2802);
                detail.ExecuteReloadTowerDetail();
                TestSupport.RunUntil(() => detail.Rewards.Count > 0);

                Assert.Equal(new[] { 2801L, 2802L }, detail.Enemies.Select(e => e.Hero.MasterId));
                Assert.Equal(new[] { 1, 3 }, detail.Enemies.Select(e => e.Hero.Level));
                // The second gold of the four lists is the first's kind: only the first shows.
                Assert.Equal(new[] { RewardType.Gold, RewardType.Ruby }, detail.Rewards.Select(r => r.Reward.Type));
                Assert.Equal(300, detail.Rewards[0].Reward.From);
            }
        }
    }
}
