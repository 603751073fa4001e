/*
 * Declares friend list enums, a realtime client interface, and in-app web view control with its
 * load callbacks. The realtime client takes integer message ids with byte array payloads and
 * reports request failure as an int code. Connect and disconnect handlers return an int id for
 * later removal or run once. The web view interface loads pages, static content or JS and reports
 * page load start, finish and failure through IWebViewCallback.
 */
using System;

public enum FriendRowType
{
    Friend,
    Receiving,
    Sending
}

public enum FriendSortType
{
    Name,
    Login
}

public enum FriendStatusTypeEnum
{
    REQUEST,
    FRIEND,
    CANCEL,
    REMOVED
}

public interface IRealtimeClient
{
    /// <summary>
    /// The second setup call also connects, while InitSetting only applies the setting.
    /// </summary>
    void InitSetting(MasterSettingConnect setting);
    void InitSettingAndConnect(MasterSettingConnect setting);
    /// <summary>
    /// A request gets a reply or an error code through callbacks; SendOneWay has no callbacks.
    /// </summary>
    void Request(int id, byte[] param, Action<byte[]> onSuccess, Action<int> onError);
    void SendOneWay(int id, byte[] param);
    /// <summary>
    /// Notify, notify API and com handlers are each registered per id.
    /// </summary>
    void OnNotify(int id, Action<byte[]> callback);
    void OnNotifyApi(int id, Action<byte[]> callback);
    void OnCom(int id, Action<byte[]> callback);
    void RemoveOnNotify(int id);
    void RemoveOnNotifyApi(int id);
    /// <summary>
    /// MaxNotifyId is read-only here.
    /// </summary>
    int MaxNotifyId { get; }
    /// <summary>
    /// The returned int is the id to pass to RemoveOnConnected; the Once variants return nothing.
    /// </summary>
    int OnConnected(Action callback);
    int OnDisconnect(Action callback);
    void OnConnectedOnce(Action callback);
    void OnDisconnectOnce(Action callback);
    void RemoveOnConnected(int id);
    void RemoveOnDisconnect(int id);
    /// <summary>
    /// Disconnects without the registered disconnect callbacks firing, unlike a plain disconnect
    /// would.
    /// </summary>
    void DisconnectWithoutCallback();
    void Block();
    void OnMinimize();
    void OnResume();
    object GetParent();
}

public interface IWebView
{
    void Init(string name);
    void Term();
    /// <summary>
    /// Margins are given as left, top, width and height integers.
    /// </summary>
    void SetMargins(int left, int top, int width, int height);
    void SetVisibility(bool state);
    bool GetVisibilityStatus();
    void SetFullscreen(bool fullScreen = true);
    void LoadURL(string url);
    void LoadStaticContent(string content);
    void LoadBlankPage();
    void EvaluateJS(string js);
    void ShowDialog(string title, string message);
    void CloseWebView();
    /// <summary>
    /// Errors are routed by naming a GameObject and a method as strings.
    /// </summary>
    void SetCallbackError(string gameObject, string method);
}

/// <summary>
/// Each method gets the url that started, finished or failed loading.
/// </summary>
public interface IWebViewCallback
{
    void onLoadStart(string url);
    void onLoadFinish(string url);
    void onLoadFail(string url);
}
