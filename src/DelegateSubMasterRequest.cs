/*
 * Sends the delegate-sub-master command with the caller-set member id and a guild id.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class DelegateSubMasterRequest : GuildRequest
{
    public long MemberId { get; set; }
    public long GuildId { get; set; }

    public DelegateSubMasterRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("memberId", MemberId);
        // The guildId sent here comes from GuildService at call time, not from this class's
        // GuildId property.
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_DELEGATE_SUB_MASTER;
    }
}
