/*
 * Fetches one guild by the caller-set GuildId. Most guild requests here instead read the id from
 * GuildService.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetGuildInfoRequest : GuildRequest
{
    public long GuildId { get; set; }

    public GetGuildInfoRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_GET;
    }
}
