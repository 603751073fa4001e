/// <summary>
/// How a multiplayer event drops its reward points (MasterBattleMultiEvent.RewardType), written
/// from UserBattleRealtimeService, its only reader.
/// </summary>
public enum BattleRealtimeDropType
{
    All,
    Character,
}
