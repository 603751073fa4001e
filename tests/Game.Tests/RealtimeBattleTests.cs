using Xunit;

namespace Game.Tests
{
    // The realtime battle's end: the callback that takes it back to the lobby is added once the
    // battle is won, when its tick stands still, and still comes due.
    [Collection("Engine")]
    public class RealtimeBattleTests
    {
        [Fact]
        public void ACallbackAddedOnceTheBattleIsWonComesDueThoughItsTickStandsStill()
        {
            UnityEngine.EngineLoop.Reset();
            var battle = Core.MVVM.MVVM.CreateViewModel<BattleViewModel>();
            battle.TickInterval = 0.1f;
            battle.BattleState = BattleState.BattleIsWin;
            battle.Tick = 125;
            bool back = false;
            battle.AddCallBack(0.2f, () => back = true);

            battle.UpdateCallBack();
            battle.UpdateCallBack();
            Assert.False(back);
            battle.UpdateCallBack();
            Assert.True(back);
            Assert.Equal(125, battle.Tick);
        }
    }
}
