/*
 * Builds the GET_PAYLOAD request, sending packageCode under "packageCode". The field is sent as it
 * stands, including null when it was never assigned.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class GetPayloadRequest : SocketRequest
{
    public string packageCode;

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            {
                "packageCode",
                packageCode
            }
        };

        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GET_PAYLOAD;
    }
}
