/*
 * Sends a candidate guild name for the check-name command. Name goes out exactly as set, so a null
 * or empty name is passed through unchanged.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CheckNameRequest : GuildRequest
{
    public string Name { get; set; }

    public CheckNameRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        dataDict.Add("name", Name);
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_CHECK_NAME;
    }
}
