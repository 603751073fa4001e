/*
 * Guild rules: member and request caps, request expiry, name and text length limits, points per
 * score for easy and normal, required-point and reward tables, available icon ids, and the prices
 * to create a guild or change its leader or icon. Every property has a private setter, and no
 * defaults are set here.
 */
using System.Collections.Generic;

public class MasterSettingGuild : MasterModel
{
    public int MaxMember { get; private set; }
    public int MaxRequestIn { get; private set; }
    public int MaxRequestOut { get; private set; }
    public int TimeExpireRequest { get; private set; }
    public int NameMaxLength { get; private set; }
    public int TextIntroMaxLength { get; private set; }
    public int TextInfoMaxLength { get; private set; }

    public int CRPointPerScoreEasy { get; private set; }
    public int CRPointPerScoreNormal { get; private set; }

    public List<MasterGuildPoint> RequirePoints { get; private set; }
    public List<MasterGuildReward> Rewards { get; private set; }

    public List<long> Icons { get; private set; }
    public int CreatePrice { get; private set; }
    public int UpdateLeaderPrice { get; private set; }
    public int UpdateIconPrice { get; private set; }
}
