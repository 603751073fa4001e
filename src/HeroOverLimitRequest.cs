/*
 * Builds the HERO_OVER_LIMIT socket request naming a base hero and one material hero, sent as
 * "baseHeroId" and "materialHeroId"; unlike level-up, the material is a single id, not a list.
 */
using System.Collections.Generic;

public class HeroOverLimitRequest : SocketRequest
{
    public HeroOverLimitRequest()
    {
    }

    public long BaseHeroId { set; get; }
    public long MaterialHeroId { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"baseHeroId", BaseHeroId},
            {"materialHeroId",MaterialHeroId}
        };
        return param;
    }


    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_OVER_LIMIT;
    }
}
