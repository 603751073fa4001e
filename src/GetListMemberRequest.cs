/*
 * Sends the get-members command for the guild that GuildService holds at the moment GetParam
 * builds the dictionary.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetListMemberRequest : GuildRequest
{
    public GetListMemberRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_GET_MEMBERS;
    }
}
