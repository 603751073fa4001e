/*
 * Asks to join the newbie guild with GUILD_JOIN_NEWBIE_GUILD, sending the current user's UserId as
 * "memberId", read from UserInfoService each time GetParam runs.
 */
using System.Collections.Generic;


public class GuildJoinNewbieRequest : GuildRequest
{
    public GuildJoinNewbieRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>
        {
            {"memberId", Service<UserInfoService>.Instance.UserInfo.UserId}
        };
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_JOIN_NEWBIE_GUILD;
    }
}
