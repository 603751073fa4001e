/*
 * Routes social sharing, Google sign-in, clipboard, storage size and advertising-ID requests to
 * native plugins. Share and login calls store the caller's delegates and pass this object's name
 * plus callback method names, and the native side later calls ShareSuccess, ShareError,
 * LoginGoogleDone or LoginGoogleFail. The share callbacks clear their delegate after firing, but
 * the login callbacks keep theirs.
 */
using Cylefen.Social;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Used for communicated with Native Plugin
/// </summary>
public class NativeHandler : Singleton<NativeHandler>
{
    /// <summary>
    /// Twitter and Line shares use the same pair of fields, so starting a new share replaces any
    /// callbacks still waiting.
    /// </summary>
    private Action _onShareSuccess;
    private Action _onShareError;

    private Action<string> _loginGoogleSuccess;

    private Action _loginGoogleError;

    /// <summary>
    /// When in-app sharing is not possible, it falls back to a web share, and neither callback is
    /// ever called.
    /// </summary>
    public void ShareTextTwitter(string text, Action onSuccess, Action onError)
    {
        var social = BaseSocial.GetSocial();
        if (social.CanShareTwitterOnApp())
        {
            _onShareSuccess = onSuccess;
            _onShareError = onError;
            social.ShareTwitterOnApp(text, gameObject.name, "ShareSuccess", "ShareError");
        }
        else
        {
            social.ShareTwitterOnWeb(text);
        }
    }

    /// <summary>
    /// If the app is not available, onAppNotInstall runs at once and the stored share callbacks are
    /// left unchanged.
    /// </summary>
    public void ShareTextLine(string text, Action onSuccess, Action onError, Action onAppNotInstall)
    {
        var social = BaseSocial.GetSocial();
        if (social.CanShareLineOnApp())
        {
            _onShareSuccess = onSuccess;
            _onShareError = onError;
            social.ShareLineOnApp(text, gameObject.name, "ShareSuccess", "ShareError");
        }
        else
        {
            onAppNotInstall.Invoke();
        }
    }

    /// <summary>
    /// The delegate is cleared after it runs, so a repeated native call does nothing.
    /// </summary>
    public void ShareSuccess()
    {
        if (_onShareSuccess != null)
        {
            _onShareSuccess();
            _onShareSuccess = null;
        }
    }

    public void ShareError()
    {
        if (_onShareError != null)
        {
            _onShareError();
            _onShareError = null;
        }
    }

    public void CopyToClipboard(string text)
    {
        AndroidInterface.Instance.CopyToClipboard(text);
    }

    public int GetFreeStorageMemory()
    {
        return AndroidInterface.Instance.GetDirectorySize(Application.persistentDataPath);
    }

    public static void InitSessionDownload()
    {
        AndroidInterface.Instance.SetHostLink("https://game-api.example", "https://game-cdn.example/cbt2");
    }

    public void LoginGoogle(Action<string> onSuccess, Action onError)
    {
        _loginGoogleSuccess = onSuccess;
        _loginGoogleError = onError;
        GooglePlusHelper.LoginGooglePlus(name, "LoginGoogleDone", "LoginGoogleFail");
    }

    /// <summary>
    /// Reads "token" from the JSON reply and uses an empty string when the key is missing.
    /// </summary>
    public void LoginGoogleDone(string json)
    {
        var jsonDict = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
        var token = Parser.GetString(jsonDict, "token", string.Empty);
        if (_loginGoogleSuccess != null)
        {
            _loginGoogleSuccess(token);
        }
    }

    public void LoginGoogleFail(string message)
    {
        if (_loginGoogleError != null)
        {
            _loginGoogleError();
        }
    }

    /// <summary>
    /// Uses JNI to get the current activity and the advertising ID info. It returns an empty string
    /// when limited ad tracking is enabled, and also on any exception, such as on platforms without
    /// these Java classes.
    /// </summary>
    public string GetIdfa()
    {
        try
        {
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var advertisingIdClient = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
            var advertisingIdInfo = advertisingIdClient.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", currentActivity);
            var IsLimitAdTrackingEnabled = advertisingIdInfo.Call<bool>("isLimitAdTrackingEnabled");
            return IsLimitAdTrackingEnabled ? string.Empty : advertisingIdInfo.Call<string>("getId");
        }
        catch
        {
            return string.Empty;
        }
    }
}
