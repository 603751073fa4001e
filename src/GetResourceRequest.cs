/*
 * Requests info on the resources in ListId, sent as resourceIds through Parser.ConvertListValue,
 * together with the device type from VersionControl.GetDeviceType, read when GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetResourceRequest : SocketRequest {
    public List<long> ListId {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("resourceIds", Parser.ConvertListValue(ListId));
        dictionary.Add("deviceType", VersionControl.GetDeviceType());
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.MASTER_RESOURCE_GET_INFO;
    }
}
