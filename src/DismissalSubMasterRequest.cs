/*
 * Sends the dismiss-sub-master command with the caller-set member id. The guild id is taken from
 * GuildService each time GetParam runs.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class DismissalSubMasterRequest : GuildRequest
{
    public long MemberId { get; set; }

    public DismissalSubMasterRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("memberId", MemberId);
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_DISMISSAL_SUB_MASTER;
    }
}
