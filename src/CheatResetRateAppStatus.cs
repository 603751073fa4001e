/*
 * Cheat command under CHEAT_USER_UPDATE_RATE_APP_STATUS whose parameters are exactly the caller's
 * Param dictionary.
 */
using System.Collections.Generic;


public class CheatResetRateAppStatus : SocketRequest
{
    public CheatResetRateAppStatus()
    { }

    public Dictionary<string, object> Param { get; set; }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_USER_UPDATE_RATE_APP_STATUS;
    }

    public override Dictionary<string, object> GetParam()
    {
        // Returns the same dictionary object, not a copy, and returns null if Param was never set.
        return Param;
    }
}
