/*
 * Sends the requests-in command for the guild that GuildService holds when GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetListInRequest : GuildRequest
{
    public GetListInRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_REQUESTS_IN;
    }
}
