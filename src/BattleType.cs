/// <summary>
/// The battle mode, copied from the battle input when InitBattle sets a battle up.
/// </summary>
public enum BattleType
{
    BattleCampaign,
    BattleDungeon,
    BattleCastleTower,
    BattleCastleRush,
    BattleRaid,
    BattleArenaFriend,
    BattlePVP,
    BattleReplayPVP,
    BattleSpecialBossRealtime,
    BattleReview,
    BattleTutorial,
    BattleTest20Heroes,
    BattleTestMissionBalance
}
