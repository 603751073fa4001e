/*
 * Builds the parameters for linking a Google account to the current user: the Google ID token plus
 * app and device identity fields, sent with the USER_VERIFY_BY_GMAIL sub-command.
 */
using System.Collections.Generic;

public class AddGmailRequest : SocketRequest
{
    public AddGmailRequest()
    {

    }

    /// <summary>
    /// Sent as googleIdToken; assign it before GetParam runs, since an unset field puts a null
    /// value into the dictionary.
    /// </summary>
    public string GoogleToken;

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>
        {
            { "googleIdToken", GoogleToken },

            { "osVersion", Service<DeviceService>.Instance.OsVersion },
            { "appId", HeaderHelper.GetAppId() },
            { "appVersion", HeaderHelper.GetAppVersion() },
            { "deviceType", Service<DeviceService>.Instance.DeviceType },
            { "deviceId", Service<DeviceService>.Instance.DeviceUniqueId },
            { "deviceName", Service<DeviceService>.Instance.DeviceName }
        };
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_VERIFY_BY_GMAIL;
    }
}
