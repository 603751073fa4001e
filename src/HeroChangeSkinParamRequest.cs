/*
 * Builds the HERO_CHANGE_SKIN_STATS socket request, sending HeroId as "heroId" and SkinStatsId as
 * "skinStatsId"; either goes out as zero if never set.
 */
using System.Collections.Generic;

public class HeroChangeSkinParamRequest : SocketRequest
{
    public HeroChangeSkinParamRequest()
    {
    }

    public long HeroId { set; get; }
    public long SkinStatsId { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"heroId", HeroId},
            {"skinStatsId", SkinStatsId}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_CHANGE_SKIN_STATS;
    }
}
