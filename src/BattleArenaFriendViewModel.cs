/// <summary>
/// Ends a friend-arena battle: drops it from BattleManager and blocks resuming, fills a
/// friend-arena result with leader, battle, type and outcome, shows the lose view only for
/// BattleIsLose, then runs FinishBattleCommand.
/// </summary>
public class BattleArenaFriendViewModel : BattleArenaFriendViewModelBase
{
    protected override void SaveData()
    {
        BattleManager.Instance.RemoveCurrentBattle();
        CanResume = false;
        battleResultData = new BattleArenaFriendResultData();
        var battleResult = (BattleArenaFriendResultData)battleResultData;
        battleResult.Leader = LeaderOfTeam1;
        battleResult.Battle = this;
        battleResult.BattleType = BattleType;
        battleResult.BattleResult = ConvertFromBattleStateToBattleResult(BattleState);
        battleResult.ViewName = BattleState == BattleState.BattleIsLose ? "BattleArenaFriendLoseView" : "BattleArenaFriendWinView";
        Execute(new FinishBattleCommand());
    }
}
