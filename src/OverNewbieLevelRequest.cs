/*
 * Sends the GUILD_OVER_NEWBIE_LEVEL guild request with Level as its only parameter, under "level";
 * the routing guild and user ids come from GuildRequest.
 */
using System.Collections.Generic;


public class OverNewbieLevelRequest : GuildRequest
{
    public OverNewbieLevelRequest()
    {
    }

    public int Level { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"level", Level}};
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_OVER_NEWBIE_LEVEL;
    }

}
