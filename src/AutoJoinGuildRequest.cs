/*
 * Sends the auto-join guild command with the current user's id as memberId. No guild id is sent,
 * so the request names only the member.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class AutoJoinGuildRequest : GuildRequest
{
    public AutoJoinGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("memberId",  Service<UserInfoService>.Instance.UserInfo.UserId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_AUTO_JOIN;
    }
}
