/*
 * Requests castle-rush status by sending only the current guild's level. GuildService.GuildInfo is
 * dereferenced, so it has to be loaded before GetParam is called.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class GetGuildCastleRushStatusRequest : GuildRequest
{
    public GetGuildCastleRushStatusRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("level", Service<GuildService>.Instance.GuildInfo.Level);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_GET_CASTLE_RUSH_STATUS;
    }
}
