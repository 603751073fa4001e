/*
 * Dungeon exchange entry: reward type, item, rarity, count, and two purchase limits.
 */
using System;

public class DungeonExchangeItem : BaseModel
{
    public string Id { get; set; }

    public RewardType Type { get; set; }

    public long ItemId { get; set; }

    public RarityType Rarity { get; set; }

    public int Number { get; set; }

    public int LimitNumber { get; set; }

    public int LimitNumberInMonth { get; set; }
}
