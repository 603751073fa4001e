/*
 * Builds and caches the HTTP header dictionaries for three request stages: a status check with no
 * token or session, a pre-login request carrying the session id, and a post-login request carrying
 * both token and session id. Each stage builds its dictionary on first use and then returns the
 * same instance. Setting Token or SessionId, or calling Reset, drops all three caches so the next
 * call rebuilds them with current values. The class also keeps the account's login methods, filled
 * from integer codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class HeaderHelper
{
    private static string _token = string.Empty;
    private static string _sessionId = string.Empty;

    /// <summary>
    /// The setter nulls every cached dictionary, because each cache copies the token at build time
    /// and would otherwise keep sending the old value.
    /// </summary>
    public static string Token
    {
        get { return _token; }
        set
        {
            _token = value;
            dictAfterLogin = null;
            dictNoneTokenSession = null;
            dict = null;
        }
    }

    /// <summary>
    /// The setter invalidates the caches like Token does, since BeforeLogin and AfterLogin both
    /// copy the session id into their dictionaries.
    /// </summary>
    public static string SessionId
    {
        get { return _sessionId; }
        set
        {
            _sessionId = value;
            dictAfterLogin = null;
            dictNoneTokenSession = null;
            dict = null;
        }
    }

    private const string CONTENT_TYPE_JSON = "application/json";
    private const string CONTENT_TYPE_TEXT_PLAIN = "text/plain";

    /// <summary>
    /// Cache for BeforeCheckStatus. Callers receive this same instance, so any change they make to
    /// it shows up in later requests until it is rebuilt.
    /// </summary>
    public static Dictionary<string, string> dictNoneTokenSession;
    public static Dictionary<string, string> dict;
    public static Dictionary<string, string> dictAfterLogin;

    private static List<LoginMethod> _loginMethods;

    /// <summary>
    /// Replaces the whole list. Each int is cast straight to LoginMethod, and an enum cast accepts
    /// values that match no named member.
    /// </summary>
    public static void UpdateLoginMethod(List<int> list)
    {
        _loginMethods = new List<LoginMethod>();
        foreach(int value in list){
            _loginMethods.Add((LoginMethod)value);
        }
    }

    /// <summary>
    /// Returns false while UpdateLoginMethod has never run, so there is no list yet.
    /// </summary>
    public static bool IsLoggedInGoogle()
    {
        if(_loginMethods == null)
        {
            return false;
        }

        foreach (LoginMethod loginMethod in _loginMethods)
        {
            if (loginMethod == LoginMethod.GMAIL)
            {
                return true;
            }
        }
        return false;
    }
    public static void AddLoginMethod(LoginMethod loginMethod)
    {
        _loginMethods.Add(loginMethod);
    }
    /// <summary>
    /// RemoveAll drops every duplicate entry of the method, not just the first one.
    /// </summary>
    public static void RemoveLoginMethod(LoginMethod loginMethod)
    {
        _loginMethods.RemoveAll(x => x==loginMethod);
    }

    /// <summary>
    /// Clears the token and all caches but leaves _sessionId as it is, so a later BeforeLogin still
    /// sends the previous session id.
    /// </summary>
    public static void Reset()
    {
        _token = string.Empty;
        dict = null;
        dictAfterLogin = null;
        dictNoneTokenSession = null;
    }

    /// <summary>
    /// Goes through the Token property, so the cached dictionaries are invalidated as well.
    /// </summary>
    public static void OnUpdateToken(string token)
    {
        Token = token;
    }

    public static Dictionary<string, string> BeforeCheckStatus()
    {
        if (dictNoneTokenSession == null)
        {
            dictNoneTokenSession = new Dictionary<string, string>();
            dictNoneTokenSession.Add("Content-Type", CONTENT_TYPE_JSON);
            dictNoneTokenSession.Add("x-appversion", GetAppVersion());
            dictNoneTokenSession.Add("x-appid", GetAppId());
            dictNoneTokenSession.Add("x-devicetype", Service<DeviceService>.Instance.DeviceType);
        }

        return dictNoneTokenSession;
    }

    /// <summary>
    /// Content-Type depends on SecurityService.IsCipher at build time. For example, true gives
    /// text/plain. The cached dictionary keeps that choice until Token, SessionId or Reset clears
    /// it.
    /// </summary>
    public static Dictionary<string, string> BeforeLogin()
    {
        if (dict == null)
        {
            dict = new Dictionary<string, string>();

            if (SecurityService.IsCipher)
            {
                dict.Add("Content-Type", CONTENT_TYPE_TEXT_PLAIN);
            }
            else
            {
                dict.Add("Content-Type", CONTENT_TYPE_JSON);
            }

            dict.Add("x-appversion", GetAppVersion());
            dict.Add("x-appid", GetAppId());
            dict.Add("x-devicetype", Service<DeviceService>.Instance.DeviceType);
            dict.Add("x-session", SessionId);
        }

        return dict;
    }

    /// <summary>
    /// Same as BeforeLogin plus x-token. Token and SessionId are read only when the dictionary is
    /// built.
    /// </summary>
    public static Dictionary<string, string> AfterLogin()
    {
        if (dictAfterLogin == null)
        {
            dictAfterLogin = new Dictionary<string, string>();

            if (SecurityService.IsCipher)
            {
                dictAfterLogin.Add("Content-Type", CONTENT_TYPE_TEXT_PLAIN);
            }
            else
            {
                dictAfterLogin.Add("Content-Type", CONTENT_TYPE_JSON);
            }
            dictAfterLogin.Add("x-appversion", GetAppVersion());
            dictAfterLogin.Add("x-appid", GetAppId());
            dictAfterLogin.Add("x-devicetype", Service<DeviceService>.Instance.DeviceType);
            dictAfterLogin.Add("x-token", Token);
            dictAfterLogin.Add("x-session", SessionId);
        }

        return dictAfterLogin;
    }

    public static string GetAppId()
    {
        return Application.bundleIdentifier;
    }

    public static string GetAppVersion()
    {
        return Application.version;
    }
}
