/*
 * Sends the cancel-requests command with the caller-set guild id. It also sends the current user's
 * id as memberId, read from UserInfoService whenever GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CancelGuildRequest : GuildRequest
{
    public long GuildId { get; set; }

    public CancelGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", GuildId);
        dataDict.Add("memberId", Service<UserInfoService>.Instance.UserInfo.UserId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_CANCEL_REQUESTS;
    }
}
