/*
 * Removes a member with GUILD_KICK, sending MemberId and the current guild id; that guild id is
 * read from GuildService when GetParam runs, not at construction.
 */
using System.Collections.Generic;


public class KickOutGuildRequest : GuildRequest
{
    public KickOutGuildRequest()
    {
    }

    public long MemberId { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object> {
            {"memberId", MemberId},
            {"guildId", Service<GuildService>.Instance.GuildId}};
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_KICK;
    }
}
