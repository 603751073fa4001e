using System.Linq;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // The texts table shipped in the streaming assets, read as the start reads it (TestSupport.NewGame
    // runs IntroScene's Localize.ReloadStreamingAsset): a text the code formats shows its values.
    [Collection("Engine")]
    public class TextsTableTests
    {
        [Fact]
        public void TheTowersFloorsShowTheirNumbersAndItsDetailTheTimesPlayed()
        {
            using (new HeroGame())
            {
                var layers = CommonScene.Build();
                var tower = MVVMKernelExtensions.CreateViewModel<CastleTowerViewModel>();
                tower.ExecuteShowTowerRewards();
                TestSupport.RunUntil(() => CommonScene.Shown<TowerFloorView>() != null);
                var floors = CommonScene.Shown<CastleTowerListView>().GetComponentsInChildren<TowerFloorView>();
                Assert.Equal(new[] { "Floor 1", "Floor 2", "Floor 3" }, floors.Select(f => f.LbName.text));
                TestSupport.Tap(CommonScene.Shown<CastleTowerListView>(), "ButtonClose");
                TestSupport.RunUntil(() => layers.CurrentPopup == null);

                tower.ExecuteShowTowerDetail();
                TestSupport.RunUntil(() => layers.CurrentPopup == typeof(CastleTowerDetailViewModel));
                Assert.Equal("Played 0 times", CommonScene.Shown<CastleTowerDetailView>().LbPlayTimes.text);
            }
        }
    }
}
