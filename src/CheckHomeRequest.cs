/*
 * Sends the app id, app version and device type with the USER_CHECK_HOME sub-command.
 */
using System.Collections.Generic;

public class CheckHomeRequest : SocketRequest
{
    public CheckHomeRequest()
    {
        // Sets the inherited DisableLoading flag in the constructor, so every instance of this
        // request carries it.
        DisableLoading = true;
    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>
        {
            { "appId", HeaderHelper.GetAppId() },
            { "appVersion", HeaderHelper.GetAppVersion() },
            { "deviceType", Service<DeviceService>.Instance.DeviceType }
        };
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_CHECK_HOME;
    }
}
