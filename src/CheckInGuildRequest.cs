/*
 * Sends the guild check-in command for the guild currently held by GuildService. The id is read
 * again each time GetParam builds its fresh dictionary.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CheckInGuildRequest : GuildRequest
{
    public CheckInGuildRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("guildId", Service<GuildService>.Instance.GuildId);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_CHECK_IN;
    }
}
