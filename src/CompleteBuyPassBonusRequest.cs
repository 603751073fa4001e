/*
 * Builds the COMPLETE_PURCHASE_PASSBONUS request. It sends a purchase record id as "userBuyRubyId"
 * together with the pass bonus id; both are long values that stay 0 if never set.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class CompleteBuyPassBonusRequest : SocketRequest
{
    public long userBuyRubyId { set; get; }
    public long masterPassBonusId { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userBuyRubyId", userBuyRubyId);
        param.Add("masterPassBonusId", masterPassBonusId);

        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.COMPLETE_PURCHASE_PASSBONUS;
    }
}
