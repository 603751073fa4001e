/*
 * Pre-login startup call to the startup API URL that sends the device's OS version, type, unique
 * id and name, the app id and version, and the user id from UserMetaService.
 */
using System.Collections.Generic;

public class StartupRequest : BeforeLoginRequest
{
	public override string GetUrl()
	{
		return ApiSetting.GetApiStartUp();
	}

	public override Dictionary<string, object> GetParam()
	{
		return new Dictionary<string, object>
		{
			{ "osVersion", Service<DeviceService>.Instance.OsVersion },
			{ "deviceType", Service<DeviceService>.Instance.DeviceType },
			{ "deviceId", Service<DeviceService>.Instance.DeviceUniqueId },
			{ "deviceName", Service<DeviceService>.Instance.DeviceName },
			{ "appId", HeaderHelper.GetAppId() },
			{ "appVersion", HeaderHelper.GetAppVersion() },
			{ "userId", Service<UserMetaService>.Instance.GetUserIdSafely() }
		};
	}
}
