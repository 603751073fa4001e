/*
 * Asks whether an arena reward is waiting, using the ARENA_CHECK_REWARD sub-command with an empty
 * parameter set.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ArenaCheckRewardRequest : SocketRequest
{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_CHECK_REWARD;
    }

    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }
}
