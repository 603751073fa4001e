/*
 * Reward entry with type, item, count, rate, From–To span and rarity.
 */
using System;

public class MasterReward : BaseModel
{
    public RewardType Type { get; set; }

    public long ItemId { get; set; }

    public int Number { get; set; }

    public float Rate { get; set; }

    public int From { get; set; }

    public int To { get; set; }

    public RarityType Rarity { get; set; }
}
