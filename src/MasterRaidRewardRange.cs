/*
 * Raid reward type with a From–To span.
 */
using System;

public class MasterRaidRewardRange : BaseModel
{
    public RaidRewardType Type { get; private set; }

    public int From { get; private set; }

    public int To { get; private set; }
}
