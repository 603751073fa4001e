/*
 * Asks to join a chosen guild with GUILD_JOIN, sending the target guild, the publish flag and the
 * current user's UserId.
 */
using System.Collections.Generic;


public class JoinGuildRequest : GuildRequest
{
    public JoinGuildRequest()
    {
    }

    public long GuildId { set; get; }
    public bool Publish { set; get; }

    public override Dictionary<string, object> GetParam()
    {
        // This runs before GuildRequest.Request builds its send closure, so the target GuildId
        // replaces the guild id captured at construction for routing; GuildId must be set before
        // Request is called.
        SetGuildId(GuildId);
        var param = new Dictionary<string, object>
        {
            {"guildId", GuildId},
            {"publish", Publish},
            {"memberId", Service<UserInfoService>.Instance.UserInfo.UserId}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_JOIN;
    }
}
