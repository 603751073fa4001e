/*
 * Sends the guild delete command with the caller-set GuildId. It also sends the current user's id
 * as memberId, packed into a new dictionary on each GetParam call.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class DisbandGuildRequest : GuildRequest
{
    public long GuildId { get; set; }

    public DisbandGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", GuildId);
        dataDict.Add("memberId", Service<UserInfoService>.Instance.UserInfo.UserId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_DELETE;
    }
}
