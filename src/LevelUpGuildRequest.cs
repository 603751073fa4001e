/*
 * Levels up the current guild with GUILD_LEVEL_UP, sending as "guildId" the id GuildService holds
 * at the moment GetParam runs.
 */
using System.Collections.Generic;


public class LevelUpGuildRequest : GuildRequest
{
    public LevelUpGuildRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"guildId", Service<GuildService>.Instance.GuildId}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_LEVEL_UP;
    }
}
