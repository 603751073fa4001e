/*
 * Builds the SHOP_GUERRILLA_TOTAL_BOUGHT_TIMES request for one package, sending PackageId under
 * the lowercase key "packageId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class GetGuerrillaBoughtTimesRequest : SocketRequest {
    public long PackageId{ set;get; }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>() {
            {"packageId", PackageId}
        };

        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.SHOP_GUERRILLA_TOTAL_BOUGHT_TIMES;
    }
}
