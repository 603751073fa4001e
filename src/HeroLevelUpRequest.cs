/*
 * Builds the HERO_LEVEL_UP socket request for one base hero and a list of material heroes.
 */
using System.Collections.Generic;

/// <summary>
/// Hero level up
/// </summary>
public class HeroLevelUpRequest : SocketRequest
{
    public HeroLevelUpRequest()
    {
        // Starts with an empty list so callers can add material ids right away and GetParam has a
        // list to convert.
        MaterialHeroIds = new List<long>();
    }

    public long BaseHeroId { set; get; }
    public List<long> MaterialHeroIds { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"baseHeroId", BaseHeroId},
            {"materialHeroIds", Parser.ConvertListValue(MaterialHeroIds)}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_LEVEL_UP;
    }
}
