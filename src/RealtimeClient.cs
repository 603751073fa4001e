using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using RealtimeNamespace;

/// <summary>
/// The realtime socket client under ApiRealtimeClient, BattleRealtimeClient and ChatRealtimeClient:
/// the ConnectionManager keeps the socket (connect, ping, reconnect), the RequestManager matches
/// replies to requests by message id, the NotifyManager routes the server's notices, and COMM
/// messages go to the handlers registered with OnCom by sub-command.
/// </summary>
public class RealtimeClient : IRealtimeClient
{
    private readonly object _parent;
    private readonly ConnectionManager _connectionManager;
    private readonly RequestManager _requestManager;
    private readonly NotifyManager _notifyManager;
    private readonly Dictionary<int, Action<byte[]>> _onCom = new Dictionary<int, Action<byte[]>>();
    private MasterSettingConnect _setting;
    private bool _isBlocked;

    public RealtimeClient(object parent)
    {
        _parent = parent;
        _connectionManager = new ConnectionManager(this);
        _requestManager = new RequestManager(this);
        _notifyManager = new NotifyManager(this);
    }

    public ConnectionManager ConnectionManager { get { return _connectionManager; } }

    public RequestManager RequestManager { get { return _requestManager; } }

    public NotifyManager NotifyManager { get { return _notifyManager; } }

    /// <summary>
    /// A blocked client connects no more and ignores what its socket still receives, until the game
    /// is reset.
    /// </summary>
    public bool IsBlocked { get { return _isBlocked; } }

    public int MaxNotifyId { get { return _notifyManager.MaxNotifyId; } }

    public object GetParent()
    {
        return _parent;
    }

    public void InitSetting(MasterSettingConnect setting)
    {
        _setting = setting;
    }

    public void InitSettingAndConnect(MasterSettingConnect setting)
    {
        _setting = setting;
        _connectionManager.InitSettingAndConnect();
    }

    /// <summary>
    /// Empty while no setting is known: no socket is opened then.
    /// </summary>
    public string GetUrl()
    {
        return _setting != null ? _setting.GetWebSocketUrl(MaxNotifyId) : string.Empty;
    }

    public float GetPingTime()
    {
        return _setting != null && _setting.PingTime > 0 ? _setting.PingTime : ConnectionManager.DefaultPingTime;
    }

    public void Request(int id, byte[] param, Action<byte[]> onSuccess, Action<int> onError)
    {
        _requestManager.Request(id, param, onSuccess, onError);
    }

    public void SendOneWay(int id, byte[] param)
    {
        _connectionManager.SendIfConnected(param);
    }

    public void OnNotify(int id, Action<byte[]> callback)
    {
        _notifyManager.OnNotify(id, callback);
    }

    public void OnNotifyApi(int id, Action<byte[]> callback)
    {
        _notifyManager.OnNotifyApi(id, callback);
    }

    public void OnCom(int id, Action<byte[]> callback)
    {
        _onCom[id] = callback;
    }

    public void OnCom(CommonMsg commonMsg, byte[] data)
    {
        if (_isBlocked) return;
        Action<byte[]> action;
        if (_onCom.TryGetValue((int) commonMsg.SubCmd, out action))
            ActionUtil.Execute(action, data);
    }

    public void RemoveOnNotify(int id)
    {
        _notifyManager.RemoveNotifyId(id);
    }

    public void RemoveOnNotifyApi(int id)
    {
        _notifyManager.RemoveOnNotifyApi(id);
    }

    public int OnConnected(Action callback)
    {
        return _connectionManager.OnConnected(callback);
    }

    public int OnDisconnect(Action callback)
    {
        return _connectionManager.OnDisconnect(callback);
    }

    public void OnConnectedOnce(Action callback)
    {
        _connectionManager.OnConnectedOnce(callback);
    }

    public void OnDisconnectOnce(Action callback)
    {
        _connectionManager.OnDisconnectOnce(callback);
    }

    public void RemoveOnConnected(int id)
    {
        _connectionManager.RemoveOnConnected(id);
    }

    public void RemoveOnDisconnect(int id)
    {
        _connectionManager.RemoveOnDisconnect(id);
    }

    public void DisconnectWithoutCallback()
    {
        _connectionManager.DisconnectWithoutCallback();
    }

    public void Block()
    {
        _isBlocked = true;
        _connectionManager.DisconnectWithoutCallback();
    }

    /// <summary>
    /// The socket is closed while the app is in the background; OnResume connects again if a
    /// connect had been asked for.
    /// </summary>
    public void OnMinimize()
    {
        _connectionManager.DisconnectWithoutCallback();
    }

    public void OnResume()
    {
        if (_connectionManager.IsAlreadyTryConnect)
            _connectionManager.TryConnect();
    }

    public void OnKickByDevice()
    {
        RealtimeHelper.ResetByKickByDevice();
    }

    public void OnTokenTimeout()
    {
        RealtimeHelper.ResetByTokenTimeout();
    }
}
