/*
 * Builds the COMPLETE_PURCHASE_RUBY request. It sends a purchase record id as "userBuyRubyId"
 * together with the ruby package id; both are long values that stay 0 if never set.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CompleteBuyRubyRequest : SocketRequest
{
    public long userBuyRubyId { set; get; }
    public long masterRubyPackageId { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userBuyRubyId", userBuyRubyId);
        param.Add("masterRubyPackageId", masterRubyPackageId);

        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.COMPLETE_PURCHASE_RUBY;
    }
}
