/*
 * Drives a single WebSocket connection and the callbacks around it. Connect builds a URL, opens
 * the socket on a background task and arms a 5-second watchdog, and socket events are marshalled
 * to Unity's main thread through MainThreadDispatcher. SendMsg records a listener per message id
 * with a timeout, and subclasses route replies through CallbackWhenSendDone and broadcasts through
 * CallbackWhenReceive. A drop from the Opened state runs the disconnect actions and Error, which
 * fails pending requests and schedules reconnects according to AutoReconnectType. Subclasses
 * supply config, ping and message decoding through the abstract and virtual hooks.
 */
using UnityEngine;
using System;
using WebSocketSharp;
using UniRx;
using System.Collections.Generic;
using System.Linq;

public abstract class RealtimeBase
{
    protected WebSocket _socket;
    /// <summary>
    /// Seconds between pings; StartAutoPing passes it to TimeSpan.FromSeconds.
    /// </summary>
    protected float _pingInterval;
    /// <summary>
    /// Reconnect attempts made under the Limited policy since the last successful open;
    /// HandleOnOpen resets it to 0.
    /// </summary>
    private int _currentNumberAutoConnect = 0;

    /// <summary>
    /// One-shot watchdog from HandleConnectRealtime; each connect attempt disposes the previous one
    /// before arming a new one.
    /// </summary>
    private IDisposable _connectRealtime;
    protected bool _isShowPingToTest = false;
    /// <summary>
    /// Pending delayed reconnect from Error; it is disposed and replaced if Error schedules another
    /// before it fires.
    /// </summary>
    private IDisposable _reconnect;

    /// <summary>
    /// Defaults to Closed. Only CloseConnect sets Stoped, which keeps the watchdog from raising
    /// Error; the close and error handlers act only while it is Opened.
    /// </summary>
    private RealtimeState _state;

    public enum AutoReconnectType
    {
        None,
        Forever,
        Limited
    }
    /// <summary>
    /// Policy copied into _autoReconnectType on every successful open.
    /// </summary>
    protected AutoReconnectType _defaultAutoReconnectType;

    /// <summary>
    /// Live policy read by Error; SendMsg sets it to None when it has to open the socket itself, so
    /// a failure at that point reports an error instead of retrying.
    /// </summary>
    protected AutoReconnectType _autoReconnectType;

    private enum RealtimeState
    {
        Closed,
        Opened,
        Stoped,
    }

    protected string _protocol = "ws";
    protected string _host = "127.0.0.1";
    protected string _port = "10701";
    protected string _url = "connect?token={0}";
    /// <summary>
    /// Requests awaiting a reply, keyed by message id; an entry leaves on reply, timeout, a skipped
    /// resend, Error or CloseConnect.
    /// </summary>
    protected Dictionary<int, RealtimeListener>
        _callbacksWhenSendDone = new Dictionary<int, RealtimeListener>();
    /// <summary>
    /// Broadcast listeners keyed by their own random id and matched by Type against the incoming
    /// message.
    /// </summary>
    protected Dictionary<int, RealtimeListener>
        _callbacksWhenReceive = new Dictionary<int, RealtimeListener>();

    /// <summary>
    /// Broadcasts held back while IsPerformReceiveMsgImmediate is false, replayed in order by
    /// LoadAllStoreData.
    /// </summary>
    protected List<RealtimeStoreData> _storesData = new List<RealtimeStoreData>();
    /// <summary>
    /// Listener ids that the RemoveEventReceiveMsg methods skip; CloseConnect still clears every
    /// listener.
    /// </summary>
    protected List<int> _callbacksNeverRemove = new List<int>();

    /// <summary>
    /// At most one action per type key, for connect here and for disconnect below.
    /// </summary>
    protected Dictionary<int, RealtimeAction> _callbackWhenConnected = new Dictionary<int, RealtimeAction>();
    protected Dictionary<int, RealtimeAction> _callbackWhenDisconnected = new Dictionary<int, RealtimeAction>();

    protected int _maxNumberAutoConnect = 5;
    /// <summary>
    /// Seconds a request waits for its reply before TimeOutMsg fails it.
    /// </summary>
    protected float _maxTimeOut = 15;
    protected float _maxTimeReconnect = 5; // x1000 milisecond
    /// <summary>
    /// Ping timeouts since the last open, not necessarily in a row, since only HandleOnOpen resets
    /// it; reaching 3 closes the socket.
    /// </summary>
    private int _countPingNotResponse;
    private int _maxNumberPingNotResponseToDisconnect = 3;
    /// <summary>
    /// When false, HandleOnOpen skips HandleOpen, resends and connected actions; Error clears it
    /// before a scheduled reconnect, and the next SendMsg over an open socket runs that deferred
    /// work.
    /// </summary>
    private bool _isCallbackWhenConnected = true;

    protected abstract void InitConfig();
    protected abstract void SendPing();
    protected string GetURL(string tokenId)
    {
        if (_protocol == "ws")
        {
            if (_port == "80")
            {
                return _protocol + "://" + _host + "/" + string.Format(_url, tokenId);
            }
            return _protocol + "://" + _host + ":" + _port + "/" + string.Format(_url, tokenId);
        }
        else if (_protocol == "wss")
        {
            if (_port == "443")
            {
                return _protocol + "://" + _host + "/" + string.Format(_url, tokenId);
            }
            return _protocol + "://" + _host + ":" + _port + "/" + string.Format(_url, tokenId);
        }
        return string.Empty;
    }

    public string ConnectionURL { get; private set; }
    public bool IsPerformReceiveMsgImmediate { get; set; }
    public IDisposable PingNetwork { get; private set; }

    #region protected virtual
    /// <summary>
    /// Subclasses map a decoded message to the listener type that IsReceiveMsg compares against.
    /// </summary>
    protected virtual short GetReceiveType(System.Object data)
    {
        return 0;
    }
    /// <summary>
    /// With this default, replies and broadcasts always go to Callback rather than CallbackError.
    /// </summary>
    protected virtual bool IsErrorMsg(int error)
    {
        return false;
    }
    protected virtual void HandleError()
    {

    }
    protected virtual void HandleOpen()
    {

    }
    /// <summary>
    /// Called for successful messages when the caller asks for a response, before the callback is
    /// dispatched.
    /// </summary>
    protected virtual void SendResponseNotify(System.Object dataCache) {}

    protected virtual long GetCurrentTimeSpan()
    {
        // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds: one second is
        // 10,000,000 ticks, giving 1000.
        return DateTime.Now.Ticks / 10000;
    }
    /// <summary>
    /// These two codes go to CallbackError when a pending request is dropped by Error or expires in
    /// TimeOutMsg; both default to 0.
    /// </summary>
    protected virtual int ErrorDisconnect()
    {
        return 0;
    }
    protected virtual int ErrorTimeOut()
    {
        return 0;
    }
    /// <summary>
    /// Called by CloseConnect so subclasses can reset their own state.
    /// </summary>
    protected virtual void ResetToProcessDefault() { }
    #endregion

    public virtual string GetTokenId() { return string.Empty; }

    #region handle socket
    private void CheckHandleOpen()
    {
        HandleOpen();
    }
    private void CheckHandleError()
    {
        HandleError();
    }

    /// <summary>
    /// The four socket events fire off Unity's main thread, which is why the handlers marshal their
    /// work through MainThreadDispatcher.
    /// </summary>
    private void CreateWebSocket()
    {
        _socket = new WebSocket(ConnectionURL);

        _socket.OnOpen += HandleOnOpen;
        _socket.OnError += HandleOnError;
        _socket.OnMessage += HandleOnMessage;
        _socket.OnClose += HandleOnClose;
        // WebSocket.Connect blocks until the handshake ends, so it runs on a thread-pool task and
        // the caller returns at once; the watchdog covers a handshake that never opens.
        System.Threading.Tasks.Task.Run(_socket.Connect);

        HandleConnectRealtime();
    }

    private static Action<bool> fbs;

    private static Action<bool> fbt;

    /// <summary>
    /// Arms a one-shot 5000 ms timer: if the socket is still not open and CloseConnect has not
    /// stopped the client, Error runs, failing pending requests and applying the reconnect policy.
    /// </summary>
    private void HandleConnectRealtime()
    {
        if (_connectRealtime != null)
        {
            _connectRealtime.Dispose();
        }
        _connectRealtime = Observable.Timer(TimeSpan.FromMilliseconds(5000)).Subscribe(_ =>
          {
              if (!IsOpen() && _state != RealtimeState.Stoped)
              {
                  Error();
              }
              _connectRealtime.Dispose();
          });
    }
    /// <summary>
    /// Used after too many missed pings. The state stays Opened, so the resulting close event runs
    /// the disconnect actions and Error, which may reconnect.
    /// </summary>
    private void AutoDisconnect()
    {
        StopAutoPing();
        if (_socket != null)
        {
            _socket.Close();
        }
    }
    public void CloseConnect(Action onComplete = null)
    {
        // Set first so that the close event that follows runs neither the disconnect actions nor
        // Error.
        _state = RealtimeState.Stoped;
        StopAutoPing();
        if (_connectRealtime != null)
        {
            _connectRealtime.Dispose();
        }
        _callbacksWhenSendDone.Clear();
        _callbacksWhenReceive.Clear();
        RemoveAllEventWhenConnected();
        RemoveAllEventWhenDisconnected();
        ResetToProcessDefault();
        if (_socket != null)
        {
            _socket.Close();
        }

        // Runs once Close returns; it is not tied to the close event.
        if (onComplete != null) onComplete();
    }

    public void Ping()
    {
        SendPing();
    }
    public void Connect(string tokenId)
    {
        // Already open: replays HandleOpen and the connected actions without touching the socket.
        // Otherwise the URL is rebuilt from the token on each call.
        if (IsOpen())
        {
            HandleOpen();
            CallbackAllActionWhenConnected();
            return;
        }

        ConnectionURL = GetURL(tokenId);
        if (_socket == null)
        {
            CreateWebSocket();
        }
        else if (_socket.ReadyState == WebSocketState.Closed)
        {
            // A closed socket object is not reopened; a fresh one is built.
            _socket = null;
            CreateWebSocket();
        }
        else
        {
            // The socket is still connecting or closing, so only the watchdog is re-armed.
            HandleConnectRealtime();
        }
    }
    #endregion

    #region Register/remove event

    protected int RegisterEventReceiveMsg(int receiveType, Action<System.Object> callback)
    {
        // The id is a Guid hash code; Dictionary.Add throws if it equals an id already registered.
        int id = Guid.NewGuid().GetHashCode();

        var realtimeListener = new RealtimeListener(id, receiveType, callback);
        _callbacksWhenReceive.Add(id, realtimeListener);

        return id;
    }
    protected void RemoveEventReceiveMsgByType(int type)
    {
        // Walks from the last index down so that removing the current entry does not skip entries
        // still to be checked.
        for (int i = _callbacksWhenReceive.Count - 1; i >= 0; i--)
        {
            KeyValuePair<int, RealtimeListener> pair = _callbacksWhenReceive.ElementAt(i);
            var realtimeListener = pair.Value;

            if (realtimeListener.Type == type && !_callbacksNeverRemove.Contains(realtimeListener.Id))
            {
                _callbacksWhenReceive.Remove(realtimeListener.Id);
            }
        }
    }

    protected void RegisterEventWhenConnected(int type, Action callback, bool isAutoRemove = true)
    {
        var realtimeAction = new RealtimeAction(callback, isAutoRemove);
        // Registering the same type again replaces the earlier action rather than adding a second
        // one.
        if (_callbackWhenConnected.ContainsKey(type))
        {
            _callbackWhenConnected[type] = realtimeAction;
        }
        else
        {
            _callbackWhenConnected.Add(type, realtimeAction);
        }
    }
    protected void RemoveEventWhenConnected(int type)
    {
        _callbackWhenConnected.Remove(type);
    }
    public void RemoveAllEventWhenConnected()
    {
        _callbackWhenConnected.Clear();
    }

    protected void RegisterEventWhenDisconnected(int type, Action callback, bool isAutoRemove = true)
    {
        var realtimeAction = new RealtimeAction(callback, isAutoRemove);
        if (_callbackWhenDisconnected.ContainsKey(type))
        {
            _callbackWhenDisconnected[type] = realtimeAction;
        }
        else
        {
            _callbackWhenDisconnected.Add(type, realtimeAction);
        }
    }
    protected void RemoveEventWhenDisconnected(int type)
    {
        _callbackWhenDisconnected.Remove(type);
    }
    public void RemoveAllEventWhenDisconnected()
    {
        _callbackWhenDisconnected.Clear();
    }
    public void RemoveEventReceiveMsgById(int id)
    {
        for (int i = _callbacksWhenReceive.Count - 1; i >= 0; i--)
        {
            KeyValuePair<int, RealtimeListener> pair = _callbacksWhenReceive.ElementAt(i);
            var realtimeListener = pair.Value;

            // Stops at the first match, since ids are unique keys; a protected id is left in
            // place.
            if (realtimeListener.Id == id && !_callbacksNeverRemove.Contains(id))
            {
                _callbacksWhenReceive.Remove(id);
                break;
            }
        }
    }
    public void RemoveAllEventReceiveMsg()
    {
        for (int i = _callbacksWhenReceive.Count - 1; i >= 0; i--)
        {
            KeyValuePair<int, RealtimeListener> pair = _callbacksWhenReceive.ElementAt(i);
            var realtimeListener = pair.Value;

            if (!_callbacksNeverRemove.Contains(realtimeListener.Id))
            {
                _callbacksWhenReceive.Remove(pair.Key);
            }
        }
    }
    #endregion

    /// <summary>
    /// A non-zero id passes through, so GetMsgId(42) returns 42; 0 asks for a random non-zero id.
    /// </summary>
    public static int GetMsgId(int id = 0)
    {
        if (id != 0)
            return id;
        else
        {
            int result = 0;

            // don't allow == 0 and runs running
            do
            {
                result = Guid.NewGuid().GetHashCode();
            } while (result == 0);

            return result;
        }
    }

    #region Callback
    //load all StoreData if data are exist in the scenes
    public void LoadAllStoreData()
    {
        // Replays the buffered broadcasts on the main thread in arrival order, routing each one to
        // Callback or CallbackError by IsErrorMsg.
        MainThreadDispatcher.Send(() =>
        {
            for (int i = 0; i < _storesData.Count; i++)
            {
                RealtimeStoreData storeData = _storesData[i];
                if (!IsErrorMsg(storeData.Error))
                {
                    if (storeData.Callback != null)
                    {
                        storeData.Callback(storeData.Data);
                    }
                }
                else
                {
                    if (storeData.CallbackError != null)
                    {
                        storeData.CallbackError(storeData.Error);
                    }
                }
                // RemoveAt(i--) keeps the index at 0, so each pass consumes the head and the list
                // ends empty.
                _storesData.RemoveAt(i--);
            }
        });
    }

    public void AddCallbackNeverRemove(int id)
    {
        if (!_callbacksNeverRemove.Contains(id))
        {
            _callbacksNeverRemove.Add(id);
        }
    }
    #endregion

    #region private/protected
    protected bool IsOpen()
    {
        if (_socket != null && _socket.ReadyState == WebSocketState.Open)
        {
            return true;
        }
        return false;
    }

    protected void StartAutoPing()
    {
        StopAutoPing();

        // MainThreadIgnoreTimeScale keeps pinging while Time.timeScale is 0; ticks that come while
        // the socket is not open send nothing.
        PingNetwork = Observable.Interval(TimeSpan.FromSeconds(_pingInterval), Scheduler.MainThreadIgnoreTimeScale).Subscribe(x =>
         {
             if (IsOpen())
             {
                 Ping();
             }
         });
    }

    protected void StopAutoPing()
    {
        if (PingNetwork != null)
            PingNetwork.Dispose();
    }

    protected void SendMsg(Google.FlatBuffers.FlatBufferBuilder fbb, int msgId, RealtimeListener listener = null)
    {
        // FlatBufferBuilder fills its buffer from the end backwards, so the finished message
        // starts at Position and is Offset bytes long; only that slice is copied out.
        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(fbb.DataBuffer.ToFullArray(), fbb.DataBuffer.Position, fbb.Offset);
        byte[] byteData = memoryStream.ToArray();

        SendMsg(byteData, msgId, listener);
    }

    protected void SendMsg(byte[] byteData, int msgId, RealtimeListener listener = null)
    {
        if (listener != null)
        {
            // A _maxTimeOut-second timer (15 by default) hands the id to TimeOutMsg unless a reply
            // disposes it first.
            IDisposable waitingForSpam = Observable.Timer(TimeSpan.FromSeconds(_maxTimeOut)).Subscribe(x =>
            {
                TimeOutMsg(msgId);
            });
            listener.WaitingForTimeOut = waitingForSpam;
            listener.TimeSentMsg = GetCurrentTimeSpan();
            listener.Data = byteData;
            // Dictionary.Add throws if this msgId is still pending, so each request needs a fresh
            // id such as GetMsgId gives.
            _callbacksWhenSendDone.Add(msgId, listener);
        }

        // Socket not open: connect now with auto-retry off. These bytes are not sent here; a
        // request with a listener is resent from its stored Data by SendMsgWhenConnected once the
        // socket opens.
        if (!IsOpen())
        {
            _autoReconnectType = AutoReconnectType.None;
            _isCallbackWhenConnected = true;
            this.Connect(GetTokenId());
        }
        else
        {
            // First send after an auto reconnect: runs the open handling that HandleOnOpen
            // skipped.
            if (!_isCallbackWhenConnected)
            {
                _isCallbackWhenConnected = true;
                CheckHandleOpen();
                CallbackAllActionWhenConnected();
            }
            _socket.Send(byteData);
        }
    }

    /// <summary>
    /// Runs on open: flagged requests are resent with their stored bytes and keep their pending
    /// entry and timer.
    /// </summary>
    private void SendMsgWhenConnected()
    {
        for (int i = 0; i < _callbacksWhenSendDone.Count; i++)
        {
            KeyValuePair<int, RealtimeListener> pair = _callbacksWhenSendDone.ElementAt(i);
            RealtimeListener listener = pair.Value;
            //send it again
            if (listener.IsSendWhenConnected)
            {
                _socket.Send(listener.Data);
            }
            else
            {
                // Requests not flagged for resend are settled: the timer is disposed, the entry
                // removed and Callback called with null; i-- keeps the index on the next entry.
                listener.Remove();
                _callbacksWhenSendDone.Remove(pair.Key);
                i--;
                if (listener.Callback != null)
                {
                    listener.Callback(null);
                }
            }
        }
    }
    private void CallbackAllActionWhenConnected()
    {
        // Runs each action, then drops the auto-remove ones; stepping i back after a removal keeps
        // the next entry from being skipped.
        for (int i = 0; i < _callbackWhenConnected.Count; i++)
        {
            KeyValuePair<int, RealtimeAction> pair = _callbackWhenConnected.ElementAt(i);
            RealtimeAction action = pair.Value;

            action.Callback();

            if (action.IsAutoRemove)
            {
                _callbackWhenConnected.Remove(pair.Key);
                i--;
            }
        }
    }

    private void CallbackAllActionWhenDisconnected()
    {
        for (int i = 0; i < _callbackWhenDisconnected.Count; i++)
        {
            KeyValuePair<int, RealtimeAction> pair = _callbackWhenDisconnected.ElementAt(i);
            RealtimeAction action = pair.Value;
            action.Callback();

            if (action.IsAutoRemove)
            {
                _callbackWhenDisconnected.Remove(pair.Key);
                i--;
            }
        }
    }
    #endregion

    #region WebSocket event
    protected virtual void HandleOnOpen(System.Object sender, EventArgs e)
    {
        // Open handling is marshalled to the main thread and skipped after an auto reconnect until
        // SendMsg triggers it.
        MainThreadDispatcher.Send(() =>
        {
            if (_isCallbackWhenConnected)
            {
                CheckHandleOpen();
                SendMsgWhenConnected();
                CallbackAllActionWhenConnected();
            }
        });
        _state = RealtimeState.Opened;

        // A successful open restores the default reconnect policy and clears the retry and
        // missed-ping counts.
        _autoReconnectType = _defaultAutoReconnectType;
        _currentNumberAutoConnect = 0;
        _countPingNotResponse = 0;
        StartAutoPing();
    }

    protected virtual void HandleOnError(System.Object sender, WebSocketSharp.ErrorEventArgs e)
    {
        // Captured before the state changes below, so the main-thread block sees whether the
        // socket had been open.
        RealtimeState currentState = _state;

        MainThreadDispatcher.Send(() =>
        {
            if (Application.isPlaying)
            {
                Debug.LogError("Websocket error has occured : " + e.Exception);
            }

            if (currentState == RealtimeState.Opened)
            {
                CallbackAllActionWhenDisconnected();
            }
        });

        // Only the first error or close after an open goes on: the state becomes Closed, so a
        // later event for the same drop does not call Error again.
        if (_state == RealtimeState.Opened)
        {
            _state = RealtimeState.Closed;

            if (_state == RealtimeState.Closed)
            {
                StopAutoPing();
                Error();
            }
        }
    }

    protected virtual void HandleOnMessage(System.Object sender, MessageEventArgs e)
    {
    }
    protected virtual void HandleOnClose(System.Object sender, CloseEventArgs e)
    {
        RealtimeState currentState = _state;
        MainThreadDispatcher.Send(() =>
        {
            if (currentState == RealtimeState.Opened)
            {
                CallbackAllActionWhenDisconnected();
            }
        });

        if (_state == RealtimeState.Opened)
        {
            _state = RealtimeState.Closed;

            if (_state == RealtimeState.Closed)
            {
                StopAutoPing();
                Error();
            }
        }
    }
    #endregion

    #region Error
    //Send event error
    private void Error()
    {
        // Runs on the main thread. The loop index stays at 0, so each pass takes the first pending
        // request, cancels its timer, removes it and reports ErrorDisconnect, until none remain.
        MainThreadDispatcher.Send(() =>
        {
            for (int i = 0; i < _callbacksWhenSendDone.Count; i--, i++)
            {
                KeyValuePair<int, RealtimeListener> pair = _callbacksWhenSendDone.ElementAt(i);
                RealtimeListener listener = pair.Value;
                listener.Remove();
                _callbacksWhenSendDone.Remove(pair.Key);
                if (listener.CallbackError != null)
                {
                    listener.CallbackError(ErrorDisconnect());
                }
            }

            if (_autoReconnectType != AutoReconnectType.None)
            {
                if (Application.isPlaying)
                {
                    // Example with Limited and the default limit of 5: counts 0 to 4 each schedule
                    // Connect after _maxTimeReconnect seconds (5000 ms by default) and then count
                    // up; at 5, HandleError runs instead. Forever never counts, so it retries
                    // every time.
                    if ((_autoReconnectType == AutoReconnectType.Limited && _currentNumberAutoConnect < _maxNumberAutoConnect) || _autoReconnectType == AutoReconnectType.Forever)
                    {
                        if (_reconnect != null) _reconnect.Dispose();
                        // The coming open will skip HandleOpen and the connected actions until the
                        // next SendMsg.
                        _isCallbackWhenConnected = false;
                        _reconnect = Observable.Timer(TimeSpan.FromMilliseconds(_maxTimeReconnect * 1000)).Subscribe(_ =>
                          {
                              Connect(GetTokenId());
                          });

                        if (_autoReconnectType != AutoReconnectType.Forever)
                        {
                            _currentNumberAutoConnect++;
                        }
                    }
                    else
                    {
                        _isCallbackWhenConnected = true;
                        CheckHandleError();
                    }
                }
            }
            else
            {
                if (Application.isPlaying)
                {
                    CheckHandleError();
                }
            }
        });
    }

    /// <summary>
    /// Matches a reply to its pending request. Unknown ids, for example replies that arrive after
    /// TimeOutMsg removed the entry, are ignored.
    /// </summary>
    protected void CallbackWhenSendDone(int msgId, object data, object dataCache, short error, bool isSendResposneWhenReceive)
    {
        if (_callbacksWhenSendDone.ContainsKey(msgId))
        {
            var listener = _callbacksWhenSendDone[msgId];
            listener.TimeReceivedMsg = GetCurrentTimeSpan();
            listener.Remove(); // removing timer out
            _callbacksWhenSendDone.Remove(msgId);

            if (!IsErrorMsg(error))
            {
                if (isSendResposneWhenReceive)
                {
                    // The response goes out before the callback is dispatched to the main thread.
                    SendResponseNotify(dataCache);
                }
            }

            MainThreadDispatcher.Send(() =>
            {
                if (!IsErrorMsg(error))
                {
                    if (listener.Callback != null)
                    {
                        listener.Callback(data);
                    }
                }
                else
                {
                    if (listener.CallbackError != null)
                    {
                        listener.CallbackError(error);
                    }
                }
            });
        }
    }

    protected void CallbackWhenReceive(short key, object data, object dataCache, short error, bool isSendResposneWhenReceive)
    {
        for (int i = 0; i < _callbacksWhenReceive.Count; i++)
        {
            KeyValuePair<int, RealtimeListener> pair = _callbacksWhenReceive.ElementAt(i);
            RealtimeListener listener = pair.Value;

            if (!IsErrorMsg(error))
            {
                if (isSendResposneWhenReceive)
                {
                    SendResponseNotify(dataCache);
                }
            }

            // Matching listeners run at once on the main thread, or are buffered for
            // LoadAllStoreData when IsPerformReceiveMsgImmediate is false.
            if (listener.Type == key)
            {
                if (IsPerformReceiveMsgImmediate)
                {
                    MainThreadDispatcher.Send(() =>
                    {
                        if (!IsErrorMsg(error))
                        {
                            if (listener.Callback != null)
                            {
                                listener.Callback(data);
                            }
                        }
                        else
                        {
                            if (listener.CallbackError != null)
                            {
                                listener.CallbackError(error);
                            }
                        }
                    });
                }
                else
                {
                    SaveStoreData(data, dataCache, error, listener.Callback, listener.CallbackError);
                }

            }
        }
    }

    private void SaveStoreData(object data, object dataCache, int error, Action<System.Object> callback = null, Action<int> callbackError = null)
    {
        var storeData = new RealtimeStoreData(data, dataCache, error, callback, callbackError);
        _storesData.Add(storeData);
    }

    /// <summary>
    /// Called by the SendMsg timer when no reply came in time.
    /// </summary>
    protected void TimeOutMsg(int msgId)
    {
        if (_callbacksWhenSendDone.ContainsKey(msgId))
        {
            RealtimeListener listener = _callbacksWhenSendDone[msgId];
            listener.Remove();
            _callbacksWhenSendDone.Remove(msgId);
            // Pings get no error callback; they only count toward the three misses that trigger
            // AutoDisconnect.
            if (listener.IsPing)
            {
                _countPingNotResponse++;
                if (_countPingNotResponse >= _maxNumberPingNotResponseToDisconnect)
                {
                    AutoDisconnect();
                }
            }
            else
            {
                MainThreadDispatcher.Send(() =>
                {
                    if (listener.CallbackError != null)
                    {
                        listener.CallbackError(ErrorTimeOut());
                    }
                });
            }
        }
    }

    /// <summary>
    /// True when any listener is registered for the type GetReceiveType gives for this message.
    /// </summary>
    protected bool IsReceiveMsg(System.Object data)
    {
        int receiveType = GetReceiveType(data);
        for (int i = _callbacksWhenReceive.Count - 1; i >= 0; i--)
        {
            KeyValuePair<int, RealtimeListener> pair = _callbacksWhenReceive.ElementAt(i);
            RealtimeListener listener = pair.Value;

            if (listener.Type == receiveType)
            {
                return true;
            }
        }
        return false;
    }

    #endregion
}
