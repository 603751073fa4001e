/*
 * Reads the userBuyRubyId number from the verify purchase reply into userBuyRubyId with
 * Parser.GetLong.
 */
using System.Collections.Generic;

public class VerifyPurchaseResponse : ApiResponse {
    public long userBuyRubyId {
        get;
        set;
    }

    public override void ParseData(Dictionary<string, object> data) {
        userBuyRubyId = Parser.GetLong(data, "userBuyRubyId");
    }
}
