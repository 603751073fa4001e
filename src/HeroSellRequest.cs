/*
 * Builds the HERO_SELL socket request for several heroes at once, sending HeroIds through
 * Parser.ConvertListValue as "heroIds".
 */
using System.Collections.Generic;

public class HeroSellRequest : SocketRequest
{
    public HeroSellRequest()
    {
        // Begins empty so callers can add ids right after construction.
        HeroIds = new List<long>();
    }

    public List<long> HeroIds { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"heroIds", Parser.ConvertListValue(HeroIds)}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.HERO_SELL;
    }
}
