/*
 * Requests a guild's history with GUILD_HISTORY, passing GuildId as "guildId" in the parameters.
 */
using System.Collections.Generic;


public class GuildHistoryRequest : GuildRequest
{
    public GuildHistoryRequest()
    {
    }

    /// <summary>
    /// This value goes only into the parameter map; the routing guild id stays the one GuildRequest
    /// captured at construction.
    /// </summary>
    public long GuildId { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"guildId", GuildId}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_HISTORY;
    }
}
