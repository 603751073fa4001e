/*
 * Cheat command with no parameters: GetParam returns an empty dictionary, and the CHEAT_NEW_DAY
 * sub-command alone carries the request.
 */
using System.Collections.Generic;

public class CheatNewDayRequest : SocketRequest
{
    public CheatNewDayRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_NEW_DAY;
    }
}
