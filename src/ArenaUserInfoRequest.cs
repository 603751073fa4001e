/*
 * Requests the player's arena info with an empty parameter dictionary, so the command is the only
 * content sent.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class ArenaUserInfoRequest:SocketRequest{
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_GET_ARENA_INFO;
    }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        return param;
    }
}
