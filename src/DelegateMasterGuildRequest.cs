/*
 * Sends the delegate-master command naming the member who takes the role. The caller sets only
 * MemberId; the guild id is read from GuildService when GetParam runs.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class DelegateMasterGuildRequest : GuildRequest
{
    public long MemberId { get; set; }
    public DelegateMasterGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("memberId", MemberId);
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_DELEGATE_MASTER;
    }
}
