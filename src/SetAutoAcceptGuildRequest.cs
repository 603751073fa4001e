/*
 * Updates the guild's auto-accept setting with GUILD_UPDATE_AUTO_ACCEPT; IsPublish is sent as
 * "publish", the same key JoinGuildRequest uses.
 */
using System.Collections.Generic;


public class SetAutoAcceptGuildRequest : GuildRequest
{
    public SetAutoAcceptGuildRequest()
    {
    }

    public bool IsPublish { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> { { "publish", IsPublish } };
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_UPDATE_AUTO_ACCEPT;
    }
}
