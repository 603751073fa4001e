/*
 * Cheat command that sends BoughtTimeDate as a string under boughtTimeDate with the
 * CHEAT_BUY_PASS_BONUS sub-command.
 */
using System.Collections.Generic;

public class CheatPassBonusDateRequest : SocketRequest
{
    /// <summary>
    /// Passed on as text; nothing here parses or checks its format.
    /// </summary>
    public string BoughtTimeDate;

    public CheatPassBonusDateRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("boughtTimeDate", BoughtTimeDate);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_BUY_PASS_BONUS;
    }
}
