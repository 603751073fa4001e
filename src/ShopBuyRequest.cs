/*
 * Builds the SHOP_BUY request for one shop package, sending packageId under "packageId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ShopBuyRequest : SocketRequest
{
    public long packageId { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("packageId", packageId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_BUY;
    }
}
