/*
 * Response for skin purchases; ParseData reads nothing from the reply.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ShopBuySkinResponse : ApiResponse {
    public override void ParseData(Dictionary<string, object> data)
    {
    }
}
