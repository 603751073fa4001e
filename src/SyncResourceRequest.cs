/*
 * Sends the sync resource command for one segment, with Segment as segmentKey and DeviceType as
 * deviceType; unlike GetResourceRequest, the caller sets the device type.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class SyncResourceRequest : SocketRequest {
    public long Segment {
        get;
        set;
    }

    public DeviceType DeviceType {
        get;
        set;
    }

    public override SubCmd GetCommand() {
        return SubCmd.SYNC_RESOURCE;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("segmentKey", Segment);
        dictionary.Add("deviceType", DeviceType);
        return dictionary;
    }
}
