/*
 * Sends the USER_RESET_MISSION sub-command; the reset takes no parameters, so GetParam returns an
 * empty dictionary.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ResetMissionRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.USER_RESET_MISSION;
    }
}
