/*
 * Cheat command with no parameters; it sends an empty dictionary with CHEAT_PASS_BONUS_ONE_DAY, so
 * the sub-command alone selects the action.
 */
using System.Collections.Generic;

public class CheatPassBonusOneDayRequest : SocketRequest
{
    public CheatPassBonusOneDayRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_PASS_BONUS_ONE_DAY;
    }
}
