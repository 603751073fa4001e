/*
 * Builds the GET_VERIFIED_PURCHASE request with an empty parameter dictionary, so only the command
 * is sent.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class GetVerifiedPurchaseRequest : SocketRequest
{
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {};
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GET_VERIFIED_PURCHASE;
    }
}
