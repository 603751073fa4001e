/*
 * Sends the guild accept command with two values: the member id the caller sets and the guild id.
 * The guild id is read from GuildService each time GetParam runs.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class AcceptGuildRequest : GuildRequest
{
    public long MemberId { get; set; }

    public AcceptGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("memberId", MemberId);
        // The value is sampled at call time, so it reflects whichever guild GuildService holds
        // when the request is built.
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_ACCEPT;
    }
}
