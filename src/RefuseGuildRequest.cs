/*
 * Refuses a user's join request with GUILD_REFUSE_REQUESTS, sending only RequestedUserId; the
 * guild is the id GuildRequest captured at construction.
 */
using System.Collections.Generic;


public class RefuseGuildRequest : GuildRequest
{
    public RefuseGuildRequest()
    {
    }

    public long RequestedUserId { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object> { { "requestedUserId", RequestedUserId } };
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_REFUSE_REQUESTS;
    }
}
