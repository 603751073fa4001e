/*
 * Cheat command under CHEAT_USER_INFO that sends the caller's Param dictionary itself as the whole
 * parameter set.
 */
using System.Collections.Generic;

public class CheatUserInfoRequest : SocketRequest
{
    public CheatUserInfoRequest()
    { }

    public Dictionary<string, object> Param { get; set; }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_USER_INFO;
    }

    public override Dictionary<string, object> GetParam()
    {
        // Returns null when Param was never assigned.
        return Param;
    }
}
