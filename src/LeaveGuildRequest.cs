/*
 * Leaves the current guild with GUILD_LEAVE, sending the guild id from GuildService and the user's
 * UserId as "memberId", both read when GetParam runs.
 */
using System.Collections.Generic;


/// <summary>
/// Leave Guild Request
/// </summary>
public class LeaveGuildRequest : GuildRequest
{
    public LeaveGuildRequest()
    {
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object> {
            {"guildId", Service<GuildService>.Instance.GuildId},
            {"memberId", Service<UserInfoService>.Instance.UserInfo.UserId}};
        return param;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.GUILD_LEAVE;
    }
}
