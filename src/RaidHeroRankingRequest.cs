/*
 * Builds the RAID_HERO_RANKING request, returning a new empty parameter dictionary on each call.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidHeroRankingRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_HERO_RANKING;
    }
}
