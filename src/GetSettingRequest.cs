/*
 * Posts to the get-setting endpoint with before-login headers. The parameters are device details
 * from DeviceService, the app id and version from HeaderHelper, and the user id from
 * UserMetaService's GetUserIdSafely.
 */
using System.Collections.Generic;

public class GetSettingRequest : BeforeLoginRequest
{
	public GetSettingRequest() : base()
	{
	}

	public override string GetUrl()
	{
		return ApiSetting.GetApiGetSetting();
	}
	

	public override Dictionary<string, object> GetParam()
	{
		return new Dictionary<string, object>()
		{
			{"osVersion", 		Service<DeviceService>.Instance.OsVersion},
			{"deviceType", 		Service<DeviceService>.Instance.DeviceType},
			{"deviceId", 		Service<DeviceService>.Instance.DeviceUniqueId},
			{"deviceName", 		Service<DeviceService>.Instance.DeviceName},
			{"appId", 			HeaderHelper.GetAppId()},
			{"appVersion", 		HeaderHelper.GetAppVersion()},
			{"userId", 			Service<UserMetaService>.Instance.GetUserIdSafely()}
		};
	}
}
