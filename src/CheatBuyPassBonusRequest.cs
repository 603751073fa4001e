/*
 * Sends the buy-pass-bonus cheat command with masterPassBonusId as its only parameter, under a key
 * spelled the same as the property.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CheatBuyPassBonusRequest : SocketRequest
{
    
    public long masterPassBonusId
    {
        get;
        set;
    }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        param.Add("masterPassBonusId", this.masterPassBonusId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.CHEAT_BUY_PASS_BONUS;
    }
}
