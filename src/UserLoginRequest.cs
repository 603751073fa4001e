/*
 * Logs in with a stored user id and unique id, sent together with the app id, app version, a
 * device profile read from DeviceService and the IDFA from NativeHandler, under USER_LOGIN.
 */
using System.Collections.Generic;

public class UserLoginRequest : SocketRequest
{
    public UserLoginRequest()
    {

    }
    /// <summary>
    /// Set by the caller before GetParam runs; as a long it is sent as 0 when unset.
    /// </summary>
    public long UserId { get; set; }
    public string UniqueId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        // Every value is read when GetParam runs, so the device fields reflect DeviceService at
        // that moment; storageTotal is always 0, and carrier and buildVersion are always empty
        // strings in this request.
        var data = new Dictionary<string, object>
        {
            { "osVersion", Service<DeviceService>.Instance.OsVersion },
            { "deviceType", Service<DeviceService>.Instance.DeviceType },
            { "deviceId", Service<DeviceService>.Instance.DeviceUniqueId },
            { "deviceName", Service<DeviceService>.Instance.DeviceName },

            { "appId", HeaderHelper.GetAppId() },
            { "appVersion", HeaderHelper.GetAppVersion() },

            { "userId", UserId },
            { "uniqueId", UniqueId },

            { "deviceModel", Service<DeviceService>.Instance.DeviceModel },
            { "resolution", Service<DeviceService>.Instance.ScreenResolution },
            { "cpuArch", Service<DeviceService>.Instance.ProcessorType },
            { "memoryTotal", Service<DeviceService>.Instance.SystemMemory },
            { "openglesVersion", Service<DeviceService>.Instance.GraphicsDeviceType },
            { "appName", Service<DeviceService>.Instance.ProductName },
            { "bundleId", Service<DeviceService>.Instance.BundleId },
            { "storageTotal", 0 },
            { "carrier", string.Empty },
            { "buildVersion", string.Empty },
            { "idfa", NativeHandler.Instance.GetIdfa() }
        };
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_LOGIN;
    }
}
