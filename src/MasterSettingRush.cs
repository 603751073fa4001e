/*
 * Plain settings for the rush mode: play times, daily limits, prices, point exchanges, rank data
 * and rewards, with no logic of its own.
 */
using System.Collections.Generic;
using System.ComponentModel;

public class MasterSettingRush : MasterModel
{
    public string StartPlayTime { get; set; }
    public string EndPlayTime { get; set; }

    /// <summary>
    /// DefaultValue only records 15 as metadata; the property itself still starts at 0 unless
    /// whatever fills it reads the attribute.
    /// </summary>
    [DefaultValue(15)]
    public int ExtraTime { get; set; }

    public int MaxPlayPerDay { get; set; }
    public int PlayMoreRubyPrice { get; set; }

    public int MaxPointOfBoss { get; set; }

    public List<RushStrongerParam> StrongerParams { get; set; }

    public int SKPToExchange { get; set; }

    public List<long> SKPExchanges { get; set; }

    public List<RushDifficultyArgument> CRPByJoin { get; set; }

    /// <summary>
    /// Declared as a public field rather than a property, so code that reflects over properties
    /// alone will not see it.
    /// </summary>
    public int MaxGuildLeaderboard;

    public List<RushDifficultyArgument> CRPByGuildScore { get; set; }

    public List<SKPRewardInRush> SKPByGuildRank { get; set; }

    public List<RushRankPoint> RankPointRequires { get; set; }

    public List<RushRankIcon> RankIcons { get; set; }

    public List<RushExchangeItem> CRPExchanges { get; set; }

    public List<RewardInRush> Rewards { get; set; }
}
