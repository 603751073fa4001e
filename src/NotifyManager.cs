/*
 * Routes decoded CommonMsg packets from the realtime client to registered byte-array handlers.
 * Error commands with the kick-by-another, token-timeout or switch-server codes drop the socket
 * without its usual callbacks and then, unless the client is blocked, call the matching client
 * handler; other error codes are ignored. Notify commands go to the _onNotifyApi table by SubCmd,
 * and every other command goes to _notifyCallback by SubCmd.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;

public class NotifyManager
{
    private readonly RealtimeClient _client;
    /// <summary>
    /// Handlers for commands that are neither Error nor Notify, one per SubCmd; registering the
    /// same id again replaces the earlier handler.
    /// </summary>
    private readonly Dictionary<int, System.Action<byte[]>> _notifyCallback = new Dictionary<int, System.Action<byte[]> >();
    private readonly Dictionary<int, System.Action<byte[]>> _onNotifyApi = new Dictionary<int, System.Action<byte[]> >();
    /// <summary>
    /// MsgIds already seen for SubCmd 4402, used only to spot repeats.
    /// </summary>
    private readonly HashSet<int> _onNotifyApiId = new HashSet<int>();

    private bool IsBlocked { get {return _client.IsBlocked;} }

    public NotifyManager(RealtimeClient client)
    {
        _client = client;
    }

    /// <summary>
    /// Highest MsgId seen for SubCmd 4402; starts at 0.
    /// </summary>
    private int _maxNotifyId;
    public int MaxNotifyId 
    {
        get { return _maxNotifyId; }
    }

    public void OnNotify(CommonMsg commonMsg, byte[] data)
    {
        if ((int) commonMsg.Cmd == (int) RealtimeCmd.Error)
        {
            var errorCode = commonMsg.Error;
            switch (errorCode)
            {
                case ErrorCode.SOCKET_KICK_BY_ANOTHER:
                case ErrorCode.SOCKET_TOKEN_TIME_OUT:
                case ErrorCode.SOCKET_SWITCH_SERVER:
                    // The socket is dropped even when the client is blocked; only the follow-up
                    // handler call is skipped.
                    _client.DisconnectWithoutCallback();
                    if (!IsBlocked)
                    {
                        if (errorCode == ErrorCode.SOCKET_KICK_BY_ANOTHER)
                            _client.OnKickByDevice();
                        else if (errorCode == ErrorCode.SOCKET_TOKEN_TIME_OUT)
                            _client.OnTokenTimeout();
                        else if (errorCode == ErrorCode.SOCKET_SWITCH_SERVER)
                            _client.ConnectionManager.OnSwitchServer();
                    }
                    break;
            }
        }
        else if ((int) commonMsg.Cmd == (int) RealtimeCmd.Notify)
        {
            var subcmd = (int) commonMsg.SubCmd;
            // A Notify whose SubCmd has no handler is dropped, and its MsgId is not recorded.
            if (_onNotifyApi.ContainsKey(subcmd))
            {
                if (subcmd == 4402)
                {
                    var notifyId = commonMsg.MsgId;
                    if (notifyId > _maxNotifyId)
                        _maxNotifyId = notifyId;

                    // A repeated id is logged, but its handler still runs below.
                    if (!_onNotifyApiId.Contains(notifyId))
                        _onNotifyApiId.Add(notifyId);
                    else Debug.LogError("Duplication notifyId: " + notifyId);
                }

                var action = _onNotifyApi[subcmd];
                ActionUtil.Execute(action, data); // use execute to decouple error in action and preventing next commands.
            }
        }
        else
        {
            int id = (int)commonMsg.SubCmd;
            if (_notifyCallback.ContainsKey(id))
            {
                System.Action<byte[]> action = _notifyCallback[id];
                ActionUtil.Execute(action, data);
            }
        }
    }

    public void OnNotify(int id, System.Action<byte[]> callback)
    {
        _notifyCallback[id ] = callback;
    }

    public void OnNotifyApi(int id, System.Action<byte[]> callback)
    {
        _onNotifyApi[id] = callback;
    }
    public void RemoveOnNotifyApi(int id)
    {
        _onNotifyApi.Remove(id);
    }
    /// <summary>
    /// use id because 1 notifyId has many data
    /// </summary>
    public void RemoveNotifyId(int id)
    {
        // Removes only from _notifyCallback; Notify handlers are removed with RemoveOnNotifyApi.
        _notifyCallback.Remove(id);
    }
}
