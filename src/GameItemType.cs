//---------------------------------------------
// 游戏物品类型枚举
//---------------------------------------------
public enum GameItemType
{
    /// <summary>
    /// Values are implicit from zero, so inserting or reordering members renumbers every later
    /// kind.
    /// </summary>
    None,               // 空物品
    Ruby,               // 红宝石
    Topaz,              // 黄宝石
    Gold,               // 金币
    Honor,              // 声望
    TicketStamina,      // 体力券
    TicketDungeon,      // 副本挑战券
    TicketDungeonX2,    // 副本挑战券（双倍）
    TicketDungeonEvent, // 活动副本挑战券
    GuildPoint,         // 公会点数
    RaidItem1,
    RaidItem2,
    SpecialHeroPoint,
    CastleRushPoint,
    BoughtRuby          // 红宝石（购买）
}
