/*
 * Time sync request with no parameters: GetParam returns a fresh empty dictionary and SYNC_TIME
 * carries the request.
 */
using System.Collections.Generic;

public class GetTimeRequest : SocketRequest
{
    public GetTimeRequest()
    {
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.SYNC_TIME;
    }

    public override Dictionary<string, object> GetParam()
    {
        return new Dictionary<string, object>();
    }
}
