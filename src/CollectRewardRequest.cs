/*
 * Sends the check-in reward command with only one parameter, the guild id currently held by
 * GuildService, read when GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CollectRewardRequest : GuildRequest
{
    public CollectRewardRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_GET_CHECK_IN_REWARD;
    }
}
