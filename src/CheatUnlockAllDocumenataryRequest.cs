/*
 * Cheat command with no parameters: GetParam returns a new empty dictionary, and
 * CHEAT_UNLOCK_DOCUMENTARY alone identifies the request.
 */
using System.Collections.Generic;


public class CheatUnlockAllDocumenataryRequest : SocketRequest
{
    public CheatUnlockAllDocumenataryRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_UNLOCK_DOCUMENTARY;
    }
}
