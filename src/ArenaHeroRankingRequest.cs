/*
 * Requests the arena hero ranking under ARENA_HERO_RANKING; GetParam returns a new empty
 * dictionary on each call.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ArenaHeroRankingRequest : SocketRequest
{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_HERO_RANKING;
    }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
}
