/*
 * Cheat command that nests the caller's Param dictionary under the key money and sends it with
 * CHEAT_USER_MONEY.
 */
using System.Collections.Generic;

public class CheatMoneyRequest : SocketRequest
{
    public Dictionary<string, object> Param { get; set; }

    public CheatMoneyRequest()
    {

    }


    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_USER_MONEY;
    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        // Param has no default value, so an unset Param is sent as a null money entry.
        data.Add("money", Param);
        return data;
    }
}
