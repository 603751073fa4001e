/*
 * Sends the arena matching command with an empty parameter dictionary.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class MatchingRequest:SocketRequest{
    
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_MATCHING;
    }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }
}
