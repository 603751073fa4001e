/*
 * Builds the SHOP_GET_TOTAL_BOUGHT_TIMES request for one shop package, sending packageId under
 * "packageId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetShopBoughtTimesRequest : SocketRequest {
    public long packageId { set; get; }
    public override Dictionary<string, object> GetParam()
    {
       Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("packageId", packageId);

        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_GET_TOTAL_BOUGHT_TIMES;
    }
}
