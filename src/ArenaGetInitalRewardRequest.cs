/*
 * Sends the ARENA_GET_INITIAL_REWARD sub-command with an empty parameter dictionary.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ArenaGetInitalRewardRequest : SocketRequest
{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_GET_INITIAL_REWARD;
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }
}
