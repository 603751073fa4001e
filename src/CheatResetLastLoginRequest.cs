/*
 * Cheat command that sends Day under the key daysInReset with CHEAT_RESET_LAST_LOGIN.
 */
using System.Collections.Generic;

public class CheatResetLastLoginRequest : SocketRequest
{
    /// <summary>
    /// An integer day count with no range check here, so a 0 or negative value is sent unchanged.
    /// </summary>
    public int Day;

    public CheatResetLastLoginRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("daysInReset", Day);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_RESET_LAST_LOGIN;
    }
}
