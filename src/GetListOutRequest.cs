/*
 * Sends the requests-out command with an empty parameter dictionary and no ids.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetListOutRequest : GuildRequest
{
    public GetListOutRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_REQUESTS_OUT;
    }
}
