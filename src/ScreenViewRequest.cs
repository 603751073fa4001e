/*
 * Reports a screen view with USER_SCREEN_VIEW. Which parameters are sent depends on ScreenName:
 * three specific screens get a full device and app profile, and every other screen gets just the
 * user id.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class ScreenViewRequest : SocketRequest
{
    public string ScreenName;
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param;

        // ScreenName is compared with the ToString names of two FirstTutorialScreen values and one
        // GADefine screen. On a match, the request carries device, app and build details from
        // DeviceService and HeaderHelper, plus the screen name, and no userId.
        if(ScreenName == FirstTutorialScreen.FIRSTTUTORIAL_TITLE_SCREEN.ToString() || ScreenName == GADefine.Screens.TitlePopup.ToString() || ScreenName == FirstTutorialScreen.FIRSTTUTORIAL_TERMS_OF_USE.ToString())
        {
            param = new Dictionary<string, object>
            {
                {"osVersion", Service<DeviceService>.Instance.OsVersion},
                {"deviceType", Service<DeviceService>.Instance.DeviceType},
                {"deviceId", Service<DeviceService>.Instance.DeviceUniqueId},
                {"deviceName", Service<DeviceService>.Instance.DeviceName},
                {"appId", HeaderHelper.GetAppId()},
                {"appVersion", HeaderHelper.GetAppVersion()},
                {"deviceModel", Service<DeviceService>.Instance.DeviceModel},
                {"resolution", Service<DeviceService>.Instance.ScreenResolution},
                {"cpuArch", Service<DeviceService>.Instance.ProcessorType},
                {"memoryTotal", Service<DeviceService>.Instance.SystemMemory},
                {"openglesVersion", Service<DeviceService>.Instance.GraphicsDeviceType},
                {"appName", Service<DeviceService>.Instance.ProductName},
                {"bundleId", Service<DeviceService>.Instance.BundleId},
                {"storageTotal", 0},
                {"carrier", string.Empty},
                {"buildVersion", Service<DeviceService>.Instance.AppVersion},
                {"screenName", ScreenName}
            };
            return param;
        }

        // Any other screen sends only the user id from UserMetaService together with the screen
        // name.
        long userId = Service<UserMetaService>.Instance.GetUserIdSafely();
        param = new Dictionary<string, object>
        {
            {"userId", userId},
            {"screenName", ScreenName}
        };

        return param;
    }
    public override SubCmd GetCommand()
    {
        return SubCmd.USER_SCREEN_VIEW;
    }

}
