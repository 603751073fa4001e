/*
 * Builds the HERO_CHANGE_SKIN socket request, sending HeroId under "heroId" and SkinId under
 * "skinId"; unset ids go out as zero without any check.
 */
using System.Collections.Generic;

public class HeroChangeSkinRequest : SocketRequest
{
    public HeroChangeSkinRequest()
    {
    }

    public long HeroId { set; get; }
    public long SkinId { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"heroId", HeroId},
            {"skinId", SkinId}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_CHANGE_SKIN;
    }
}
