/*
 * Requests the current arena session through ARENA_GET_CURRENT_SESSION; it needs no parameters, so
 * GetParam returns an empty dictionary.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ArenaCurrentSessionRequest : SocketRequest
{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_GET_CURRENT_SESSION;
    }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        return param;
    }
}
