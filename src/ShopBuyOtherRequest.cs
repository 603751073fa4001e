/*
 * Builds the SHOP_BUY_OTHER request, sending otherPackageId under "otherPackageId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ShopBuyOtherRequest : SocketRequest {
    public long otherPackageId { set; get; }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("otherPackageId", otherPackageId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_BUY_OTHER;
    }
}
