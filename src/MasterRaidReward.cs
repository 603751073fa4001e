/*
 * Raid reward item with its type and two exchange numbers.
 */
using System;

public class MasterRaidReward : BaseModel
{
    public RewardType Type { get; private set; }

    public long ItemId { get; private set; }

    public int NumberExchange1 { get; private set; }

    public int NumberExchange2 { get; private set; }
}
