/*
 * Requests the next arena session through ARENA_GET_NEXT_SESSION and sends an empty parameter
 * dictionary.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ArenaNextSessionRequest : SocketRequest
{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_GET_NEXT_SESSION;
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }
}
