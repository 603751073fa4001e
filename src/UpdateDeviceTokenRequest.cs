/*
 * Sends a unique id and a device token under DEVICE_UPDATE_TOKEN; both come from the caller, not
 * from DeviceService or UserMetaService.
 */
using System.Collections.Generic;

public class UpdateDeviceTokenRequest : SocketRequest
{
    public UpdateDeviceTokenRequest()
    {

    }
    public string UniqueId { get; set; }
    public string DeviceToken { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        data.Add("uniqueId", UniqueId);
        data.Add("deviceToken", DeviceToken);

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DEVICE_UPDATE_TOKEN;
    }
}
