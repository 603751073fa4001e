/// <summary>
/// Kind of a mission on the adventure map: a plain stage, a middle boss or the final boss.
/// </summary>
public enum AdventureMapMissionBossType
{
    Normal,
    MiddleBoss,
    FinalBoss
}
