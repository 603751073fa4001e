using UnityEngine;
using System;
using System.Text;

public class AndroidInterface
{
	#region Variables
    private const string AndroidPackage = "com.unity3d.player.UnityPlayer";
    private static AndroidInterface _instance;
    private AndroidJavaClass javaClass;
    private AndroidJavaObject javaObject;
    public static AndroidInterface Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AndroidInterface();
            }
            return _instance;
        }
    }
    private int isExistRootFolder = -1;
    private AndroidJavaClass JC
    {
        get
        {
            if (javaClass == null)
            {
                javaClass = new AndroidJavaClass(AndroidPackage);
                if (javaClass == null)
                {
                    throw new MissingReferenceException(string.Format("AndroidJava failed to load {0} class", AndroidPackage));
                }
            }

            return javaClass;
        }
    }
    private AndroidJavaObject JO
    {
        get
        {
            if (javaObject == null)
            {
                javaObject = JC.GetStatic<AndroidJavaObject>("currentActivity");
                if (javaObject == null)
                {
                    throw new MissingReferenceException(string.Format("AndroidObject failed to load {0} class", AndroidPackage));
                }
            }

            return javaObject;
        }
    }

    private void CallMethod(string method)
    {
        JO.Call(method);
    }

    private void CallMethod(string method, params object[] arg)
    {
        JO.Call(method, arg);
    }

    private string CallMethodReturnString(string method)
    {
        return JO.Call<string>(method);
    }
    private string CallMethodReturnString(string method, string arg)
    {
        return JO.Call<string>(method, arg);
    }

    private bool CallMethodReturnBoolean(string method)
    {
        return JO.Call<bool>(method);
    }
    private bool CallMethodReturnBoolean(string method, string arg1)
    {
        return JO.Call<bool>(method, arg1);
    }
    private bool CallMethodReturnBoolean(string method, string arg1, string arg2, string arg3, string arg4, string arg5)
    {
        return JO.Call<bool>(method, arg1, arg2, arg3, arg4, arg5);
    }

    private int CallMethodReturnInt(string method)
    {
        return JO.Call<int>(method);
    }
    private int CallMethodReturnInt(string method, string arg1)
    {
        return JO.Call<int>(method, arg1);
    }
    private int CallMethodReturnInt(string method, string arg1, string arg2)
    {
        return JO.Call<int>(method, arg1, arg2);
    }

    private byte[] CallMethodReturnByteArray(string method, string arg1)
    {
        return JO.Call<byte[]>(method, arg1);
    }
    private long CallMethodReturnLong(string method, string arg1)
    {
        return JO.Call<long>(method, arg1);
    }
    #endregion

    #region Functions
    public void SetDebugLog()
    {
    }
    public void SetHostLink(string hostUrl, string resourceUrl)
    {
        string serverCode = "PRODUCT";
#if DEVELOPMENT
        serverCode = "DEVELOPMENT";
#else
        serverCode = "PRODUCT";
#endif
        CallMethod("setHU", hostUrl, resourceUrl,serverCode);
    }
    public void SetConfig1()
    {
        bool isDebugMode = false;

        bool isPublicKeyPinning = false;

        bool isRoutingDeckEnable = false;

        string serverCode = "HONBAN";

#if HONBAN
        serverCode = "HONBAN";
#endif

        isDebugMode = true;
 

        bool isQuestPage = true;

        bool isMatching = true;

        CallMethod("setGameConfig1", serverCode, isDebugMode, isRoutingDeckEnable, isPublicKeyPinning, isQuestPage, isMatching);
    }
    public void SetPublicKeyPinningSSL()
    {
    }
    public void SetLocalPush(long second, string message)
    {
        Debug.Log(">>> PUSH AT: second = " + second + " => Msg: " + message);
        CallMethod("localPush", message, second);
    }
    public void CancelAllLocalPush()
    {
        CallMethod("cancelAllLocalPush");
    }

    public void StoreRequestCode()
    {
        CallMethod("storeRequestCode");
    }

    public void SetStrAes(string key)
    {
        CallMethod("setStr", key);
    }

    #region SNS Share
    public void ShareTW(string message, string imgPath, string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        CallMethod("shareTW", message, imgPath, gameObjectName, onShareSuccess, onShareFailed);
    }
    public void ShareFB(string message, string imgPath, string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        CallMethod("shareFB", message, imgPath, gameObjectName, onShareSuccess, onShareFailed);
    }
    public void ShareLine(string message, string imgPath, string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        string LINE_URL = "http://line.naver.jp/R/msg/text/?";

        _ShareLine(message, LINE_URL, gameObjectName,onShareSuccess, onShareFailed);
    }
    public void SendMail(string mailto, string subject, string body, string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        Debug.Log("ShareMail mailto = " + mailto + " subject = " + subject + " body = " + body);
        CallMethod("sendMail", mailto, subject, body, gameObjectName, onShareSuccess, onShareFailed);
    }
    public void LoadContactPicker(string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        CallMethod("loadContactPicker", gameObjectName, onShareSuccess, onShareFailed);
    }
    public void LoadEmailPicker(string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        CallMethod("loadEmailPicker", gameObjectName, onShareSuccess, onShareFailed);
    }
    public void SendSms(string phoneNumber, string message, string gameObjectName, string onShareSuccess, string onShareFailed)
    {
        CallMethod("sendSms", phoneNumber, message, gameObjectName, onShareSuccess, onShareFailed);
    }
    #endregion
    public string GetDeviceInfo(string deviceInfo)
    {
        return CallMethodReturnString("getDeviceInfo", deviceInfo);
    }
    public bool IsOpenDialogWebview()
    {
        return CallMethodReturnBoolean("isDialogWebviewOpen");
    }
    public bool IsOpenFullWebview()
    {
        return CallMethodReturnBoolean("isFullWebviewOpen");
    }
    public void OpenFullWebview(string url)
    {
        CallMethod("openFullWebview", url);
    }
    public void OpenDialogWebview(string url, float height, float width, float top, float left)
    {
        CallMethod("openDialogWebview", url, height, width, top, left);
    }

    public void SetCallbackErrorDialogWebview(string gameObject, string method)
    {
        CallMethod("setCallbackErrorDialogWebview", gameObject, method);
    }

    public void CloseDialogWebview()
    {
        CallMethod("closeDialogWebview");
    }
    public void CloseFullWebview()
    {
        CallMethod("closeFullWebview");
    }
    public void SetupPushNotification(string gameObj, string onSuccess, string onFailed)
    {
        CallMethod("setUpPushNotification", gameObj, onSuccess, onFailed);
    }

    #region In App Billing
    public void SetupInappBilling(string gameObj, string onPurchaseSuccess)
    {
        CallMethod("sUIB", gameObj, onPurchaseSuccess);
    }
    public void BuyCoin(string productId, string payload, string gameObject, string onBuyCoinSuccessCallBackAndroid, string purchaseErrorMethod)
    {
        CallMethod("jvl", productId, payload, gameObject, onBuyCoinSuccessCallBackAndroid, purchaseErrorMethod);
    }
    public void ConsumeAndVerifyAllPurchased(string gameObject, string onVerifySuccess, string onVerifyFailed)
    {
        CallMethod("cAVAP", gameObject, onVerifySuccess, onVerifyFailed);
    }
    public void GetAllPendingPurchased(string gameObject, string methodCallbackResult, string methodCallbackFinish)
    {
        CallMethod("gAPP", gameObject, methodCallbackResult, methodCallbackFinish);
    }
    public void ConsumePurchase(string idOfPurchase, string jsonPurchaseInfo, string signature, string gameObject, string methodCallbackFinish)
    {
        CallMethod("cPPI", idOfPurchase, jsonPurchaseInfo, signature, gameObject, methodCallbackFinish);
    }
    #endregion
    public void RateApp()
    {
        CallMethod("rateApp");
    }
    public bool isBillingSetupDone()
    {
        return CallMethodReturnBoolean("isIADone");
    }
    public void CopyToClipboard(string text)
    {
        Debug.Log("copy to clipboard");
        CallMethod("copyToClipboard", text);
    }

    public void StopIndicator()
    {
        CallMethod("hideIndicator");
    }

    public void ViewIndicator()
    {
        CallMethod("openIndicator");
    }

    public string AndroidVersion()
    {
        return CallMethodReturnString("androidVersion");
    }

    public bool SynchronousDownload(string id, string fileName, string url, string checksum, string filePath)
    {
        return CallMethodReturnBoolean("syncDownload", id, fileName, url, checksum, filePath);
    }
    public void AsynchronousDownload(string id, string fileName, string url, string checksum, string filePath,
                                    string gameObject, string callbackSuccess, string callbackFailed)
    {
        CallMethod("asyncDownload", id, fileName, url, checksum, filePath, gameObject, callbackSuccess, callbackFailed);
    }

    public void OpenBrowser(string url)
    {
        CallMethod("openBrowser", url);
    }

    public string GetInviteCode()
    {
        return CallMethodReturnString("getInviteCode");
    }

    public void LaunchQRScanner()
    {
        CallMethod("launchQRScanner");
    }

    public string GetAppVersion()
    {
        return CallMethodReturnString("getAppVersion");
    }

    public string GetAppID()
    {
        return CallMethodReturnString("getAppID");
    }

    public int GetVersionCode()
    {
        return CallMethodReturnInt("getVerionCode");
    }

    public void DecryptSessionKey(string key, string gameObject, string onSuccess, string onFailed)
    {
        CallMethod("de", key, gameObject, onSuccess, onFailed);
    }

    #region Handle APPs
    public int OpenApp(string schema, string installUrl)
    {
        return CallMethodReturnInt("openApp", schema, installUrl);
    }
    #endregion

    public string GetSqlCipherKey()
    {
        return CallMethodReturnString("gSCK");
    }

    public void SetResourceDownloadLink(string url)
    {
        CallMethod("initDownload", url);
    }


    /// <summary>
    /// Go to phone setting to active GPS
    /// </summary>
    public void GoToGPSSetting()
    {
        CallMethod("goToGPSSetting");
    }

    /// <summary>
    /// Set Android System brightness with brightness from 0.0 ~ 1.0
    /// </summary>
    /// <param name="value">0.0 ~ 1.0</param>
    public void SetSreenBrightness(float value)
    {
        CallMethod("setScreenBrightness", value);
    }

    /// <summary>
    /// Play video by Youtube
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="onFinishCallback"></param>
    /// <param name="videoId"></param>
    public void PlayVideoYoutube(string gameObject, string onFinishCallback, string videoId)
    {
        CallMethod("playVideoYoutube", videoId, gameObject, onFinishCallback);
    }
    public void GetTokenId(string gameObject, string onSuccess, string onFailed)
    {
        CallMethod("gTI", gameObject, onSuccess, onFailed);
    }
    public string GetUserAgent()
    {
        return CallMethodReturnString("getUserAgent");
    }

    public bool IsExistAccount()
    {
        return CallMethodReturnBoolean("isExistAccount");
    }

    #region Appflyer
    public void SetCustomerIdToAppsFlyer(string userId)
    {
        Debug.Log(string.Format("SetCustomerIdToAppsFlyer {0}", userId));
        CallMethod("setCustomerId", userId);
    }
    public void TrackAppsFlyer(string eventName, string eventValues)
    {
        Debug.Log(string.Format("TrackAppsFlyer {0} {1}", eventName, eventValues));
        CallMethod("trackAppsflyerEvent", eventName, eventValues);
    }
    public void TrackFinishTutorialAppsFlyer(string userId)
    {
        CallMethod("trackFinishTutorial", userId);
    }
    public void TrackFinishMission4AppsFlyer(string userId)
    {
        CallMethod("trackFinishMission4", userId);
    }
    #endregion

    public void TurnOnAutoLockScreen()
    {
        CallMethod("turnOnAutoLockScreen");
    }
    public void TurnOffAutoLockScreen()
    {
        CallMethod("turnOffAutoLockScreen");
    }
    public void TrackBuycoinAppsFlyer(string dataJson)
    {
        CallMethod("tbcaf", dataJson);
    }

    public string GetMediaSourceAFL()
    {
        return CallMethodReturnString("getMediaSourceAFL");
    }
    public string GetCampaignAFL()
    {
        return CallMethodReturnString("getCampaignAFL");
    }

    public int GetCurrentAPIVersion()
    {
        return CallMethodReturnInt("getCurrentAPIVersion");
    }

    public void ShowLoading(bool isShowText)
    {
        CallMethod("showLoading", isShowText);
    }

    public void HideLoading()
    {
        CallMethod("hideLoading");
    }

    public bool IsShowingLoading()
    {
        return CallMethodReturnBoolean("isShowingLoading");
    }

    public void AddTokenId(string id)
    {
        CallMethod("aTID", id);
    }

    public string FilterEmoji(string text)
    {
        return CallMethodReturnString("filterEmoji", text);
    }

    #region private function
    private void _ShareLine(string message, string url, string gameObject, string onSuccess, string onFailed)
    {
        if (isAppLineInstalled())
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass(AndroidPackage);
            AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent"))
            {
                try
                {
                    intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
                    intent.Call<AndroidJavaObject>("setType", "text/plain");
                    intent.Call<AndroidJavaObject>("setPackage", "jp.naver.line.android");
                    if (!string.IsNullOrEmpty(message))
                    {
                        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", message);
                    }

                    activity.Call("startActivity", intent);
                }
                catch (Exception)
                {
                    Application.OpenURL(url + WWW.EscapeURL(message, Encoding.UTF8));
                }
            }
        }
        else
        {
            Application.OpenURL(url + WWW.EscapeURL(message, Encoding.UTF8));
        }
    }
    #endregion

    #endregion

    #region Asset bundle
    /// <summary>
    /// Get file data from apk resource path to byte array
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public byte[] GetByteFromResource(string path)
    {
        return CallMethodReturnByteArray("getByteFromResource", path);
    }

    /// <summary>
    /// Get file data from apk ASSET path to byte array
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public byte[] GetByteFromAsset(string path)
    {
        return CallMethodReturnByteArray("getByteFromAsset", path);
    }
    #endregion

    public int GetDirectorySize(string path)
    {
        Debug.Log("GetDirectorySize: " + path);

        int size = CallMethodReturnInt("getDirectorySize", path);
        Debug.Log("GetDirectorySize size: " + size);
        if (size == -1) return 1024; // return size=-1 = Wrong input
        else return size;
    }

    public void setExceptionReporter(string trackingCode)
    {
        Debug.Log("setExceptionReporter: " + trackingCode);
        CallMethod("setExceptionReporter", trackingCode);
    }

    public void makeCrash(string message)
    {
        CallMethod("mCA", message);
    }

    public bool IsExistRF()
    {
        if (isExistRootFolder == -1)
        {
            bool result = CallMethodReturnBoolean("isExistRF");
            if (result)
            {
                isExistRootFolder = 1;
                return true;
            }
            else
            {
                isExistRootFolder = 0;
                return false;
            }
        }
        else
        {
            if (isExistRootFolder == 1) return true;
            else return false;
        }
    }

    public bool IsContainRT()
    {
        return CallMethodReturnBoolean("isContainRT");
    }

    public bool CanExecRC()
    {
        return CallMethodReturnBoolean("canExecRC");
    }
    public void SetAJC(string data)
    {
        CallMethod("setAJC", data);
    }

    public int GetSoftKeyHeight()
    {
        return CallMethodReturnInt("getSoftbuttonsbarHeight");
    }
    public void SetCurrent(long param)
    {
        CallMethod("sBCC", param);
    }
    public string gMA()
    {
        return CallMethodReturnString("gMA");
    }

    public void openAppTwitter(string twitterUrlScheme, string twitterUrlWeb)
    {
        CallMethod("openAppTwitter", twitterUrlScheme, twitterUrlWeb);
    }

    public int GetUsedMemorySizeInMB()
    {
        return CallMethodReturnInt("getUsedMemorySizeInMB");
    }

    public void ResetApp()
    {
        CallMethod("onResetApp");
    }

    public void SetGameObjectWebview(string gameObject)
    {
        CallMethod("setGameObjWebview", gameObject);
    }
    public bool isAppInstalled(string packageName)
    {
        return CallMethodReturnBoolean("isAppInstalled", packageName);
    }
    public bool isAppLineInstalled()
    {
        return isAppInstalled("jp.naver.line.android");
    }

    public bool IsAppTwitterInstalled()
    {
        return isAppInstalled("com.twitter.android");
    }

    public void SetLogExceptionCallback(string gameObject, string methodCallback)
    {
        CallMethod("setLogExceptionCallback", gameObject, methodCallback);
    }

    public void CheckAndRequestPermission()
    {
        CallMethod("requestPermission");
    }

    public void SetupNotificationChannel()
    {
        CallMethod("setupNotificationChannel");
    }
}
