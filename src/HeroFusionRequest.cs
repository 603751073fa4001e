/*
 * Builds the HERO_FUSION socket request from two hero ids, sent as "heroId1" and "heroId2" in that
 * order; nothing here checks them, so equal or zero ids go out as given.
 */
using System.Collections.Generic;

public class HeroFusionRequest : SocketRequest
{
    public HeroFusionRequest()
    {
    }

    public long HeroId1 { set; get; }
    public long HeroId2 { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"heroId1", HeroId1},
            {"heroId2", HeroId2}
        };
        return param;
    }


    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_FUSION;
    }
}
