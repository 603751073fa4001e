/*
 * Renames the guild with GUILD_UPDATE_NAME, sending Name as "name"; the guild is the one
 * GuildRequest captured at construction.
 */
using System.Collections.Generic;


public class UpdateGuildNameRequest : GuildRequest
{
    public UpdateGuildNameRequest()
    {
    }

    public string Name { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> { { "name", Name } };
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_UPDATE_NAME;
    }
}
