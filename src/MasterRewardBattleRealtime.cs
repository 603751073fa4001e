/*
 * Links a reward package id to a type and point value.
 */
using System;

public class MasterRewardBattleRealtime : BaseModel
{
    public long RewardPackageId { get; set; }

    public RewardBattleRealtimeType Type { get; set; }

    public int Point { get; set; }

}
