/*
 * Keeps a single WebSocket link to a realtime server and tracks it through the Disconnect,
 * Connecting and Connected states. The link counts as Connected only after a ping reply arrives,
 * not when the socket opens. Socket events come in on background threads and are moved to the main
 * thread before they touch any state. Incoming FlatBuffers CommonMsg frames are routed by message
 * type to notifications, responses (including the ping reply) or the client's COMM handler, and an
 * ack is sent when one is asked for. Requests made while not connected are queued and flushed on
 * connect. A disconnect clears that queue, fails pending requests and runs the registered
 * callbacks, while a repeating ping timer drives the reconnect attempts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.FlatBuffers;
using UnityEngine;
using WebSocketSharp;
using com.lanbeto.aya2.flatbuffers.common;

namespace RealtimeNamespace
{
    /// <summary>
    /// Registration record for connect and disconnect callbacks; Id is also the dictionary key, so
    /// a once-only entry can remove itself after it runs.
    /// </summary>
    public class OnConnectCallback
    {
        public int Id;
        public Action Action;
        public bool IsOnce;
    }

    public class ConnectionManager
    {
        public const float DefaultPingTime = 5f;

        /// <summary>
        /// Each counter starts at 0 and is incremented before use, so the first id handed out is 1
        /// and ids are not reused within one instance.
        /// </summary>
        private int _onConnectedIdCounter;
        private int _onDisconnectIdCounter;

        /// <summary>
        /// Moves to Connecting in TryConnect and to Connected only in ProcessOnConnected. It
        /// returns to Disconnect on socket close, connect timeout, ping failure or
        /// DisconnectWithoutCallback.
        /// </summary>
        private ConnectionState _state;

        private WebSocket _webSocket;
        private readonly RealtimeClient _client;
        private readonly Dictionary<int, OnConnectCallback> _onConnectedCallback = new Dictionary<int, OnConnectCallback>();
        private readonly Dictionary<int, OnConnectCallback> _onDisconnectCallback = new Dictionary<int, OnConnectCallback>();
        /// <summary>
        /// Holds requests made while not Connected; ProcessOnConnected drains it in FIFO order and
        /// ProcessOnDisconnect discards it.
        /// </summary>
        private readonly Queue<Request> _requestQueue = new Queue<Request>();

        private Runner _ping;
        private Runner _connectTimeout;
        /// <summary>
        /// The outstanding ping, non-null from sending until its reply or timeout; OnResponse uses
        /// its Id to tell the ping reply apart from ordinary responses.
        /// </summary>
        private Request _pingRequest;

        /// <summary>
        /// While set, TryConnect does nothing; OnSwitchServer sets it and only
        /// InitSettingAndConnect clears it.
        /// </summary>
        private bool _isSwitchServer;
        private bool _isAlreadyTryConnect;

        public ConnectionManager(RealtimeClient client)
        {
            _client = client;
        }

        public ConnectionState State { get => _state; set => _state = value; }

        private bool IsBlocked => _client.IsBlocked;

        private bool IsSwitchServer => _isSwitchServer;

        public bool IsAlreadyTryConnect => _isAlreadyTryConnect;

        /// <summary>
        /// A queued request goes out only after the first successful ping, because
        /// ProcessOnConnected flushes the queue.
        /// </summary>
        public void QueueRequest(Request request)
        {
            if (State == ConnectionState.Connected) {
                WebSocketSend(request.Param);
            }
            else {
                _requestQueue.Enqueue(request);

                TryConnect();
            }
        }

        public void InitSettingAndConnect()
        {
            _isSwitchServer = false;
            TryConnect();
        }

        /// <summary>
        /// The flag is recorded even when blocked or switching. The body acts only from Disconnect,
        /// so calls while Connecting or Connected are no-ops. DelayPing arms a fallback ping, and
        /// OnConnected also pings as soon as the socket opens.
        /// </summary>
        public void TryConnect()
        {
            _isAlreadyTryConnect = true;

            if (IsBlocked) {
                Debug.Log("ConnectionManager IsBlocked");
                return;
            }

            if (IsSwitchServer) return;

            if (State == ConnectionState.Disconnect) {
                State = ConnectionState.Connecting;

                ConnectAsync("TryConnect");
                DelayPing();
            }
        }

        /// <summary>
        /// With an empty URL nothing is opened and the state stays Connecting. The ping armed by
        /// TryConnect then times out, and OnPingError resets the state to Disconnect and retries.
        /// </summary>
        private void ConnectAsync(string from)
        {
            var url = _client.GetUrl();
            if (!string.IsNullOrEmpty(url)) {
                // The previous socket's handlers are detached first, so its late close event
                // cannot mark the new connection as disconnected.
                CloseSocket();

                _webSocket = new WebSocket(url);
                _webSocket.OnOpen += OnConnected;
                _webSocket.OnMessage += OnReceive;
                _webSocket.OnClose += OnDisconnect;
                // Connect blocks, so it runs on a thread-pool task; the connect timeout is armed
                // straight after.
                System.Threading.Tasks.Task.Run(_webSocket.Connect);

                // Only one connect timeout is active at a time. It is stopped when the socket
                // opens, so it guards the opening step and not the first ping reply.
                StopConnectTimeout();
                _connectTimeout = RealtimeHelper.Delay(Config.ConnectTimeout, () => {
                    ProcessOnDisconnect("Timeout");
                });
            }
        }

        private void StopConnectTimeout()
        {
            if (_connectTimeout != null) {
                _connectTimeout.Stop();
            }
        }

        /// <summary>
        /// Tears the link down without running disconnect callbacks, failing pending requests or
        /// clearing the request queue.
        /// </summary>
        public void DisconnectWithoutCallback()
        {
            StopPing();
            StopConnectTimeout();
            CloseSocket();

            State = ConnectionState.Disconnect;
        }

        private void CloseSocket()
        {
            if (_webSocket != null) {
                _webSocket.OnOpen -= OnConnected;
                _webSocket.OnMessage -= OnReceive;
                _webSocket.OnClose -= OnDisconnect;
                // Close also runs on a background task; because the handlers were already removed,
                // its close event is never seen here.
                System.Threading.Tasks.Task.Run(_webSocket.Close);
                _webSocket = null;
            }
        }

        public void SendIfConnected(byte[] data)
        {
            if (State == ConnectionState.Connected) {
                WebSocketSend(data);
            }
        }

        private void WebSocketSend(byte[] data)
        {
            // Data is dropped with no error when there is no socket or it is not open.
            if (_webSocket != null && _webSocket.ReadyState == WebSocketState.Open) {
                _webSocket.Send(data);
            }
        }

        /// <summary>
        /// The three sender-style handlers only forward to their main-thread overloads, so state is
        /// touched from a single thread.
        /// </summary>
        private void OnConnected(object sender, EventArgs e)
        {
            RealtimeHelper.RunOnMainThread(OnConnected);
        }

        private void OnReceive(object sender, MessageEventArgs e)
        {
            RealtimeHelper.RunOnMainThread(() => OnReceive(e));
        }

        private void OnDisconnect(object sender, CloseEventArgs e)
        {
            RealtimeHelper.RunOnMainThread(() => OnDisconnect(e));
        }

        /// <summary>
        /// An open socket alone does not set Connected; the reply to this immediate ping does,
        /// through OnPingSuccess.
        /// </summary>
        private void OnConnected()
        {
            StopConnectTimeout();
            Ping();
        }

        /// <summary>
        /// Every frame is read as a CommonMsg root, and message types not listed here are ignored.
        /// </summary>
        private void OnReceive(MessageEventArgs e)
        {
            var bb = new ByteBuffer(e.RawData);
            var commonMsg = CommonMsg.GetRootAsCommonMsg(bb);
            var msgType = commonMsg.MsgType;
            switch (msgType) {
                case MsgType.NOTIFY:
                    OnNotify(commonMsg, e.RawData);
                    break;
                case MsgType.RESP:
                    OnResponse(commonMsg, e.RawData);
                    break;
                case MsgType.COMM:
                    OnCom(commonMsg, e.RawData);
                    break;
            }
        }

        private void OnNotify(CommonMsg commonMsg, byte[] data)
        {
            _client.NotifyManager.OnNotify(commonMsg, data);

            if (commonMsg.NeedAck) {
                SendAck(commonMsg, MsgType.NOTIFY_ACK);
            }
        }

        /// <summary>
        /// Responses with MsgId 0 or below are dropped without an ack. A reply whose id matches the
        /// outstanding ping completes the ping, and any other goes to RequestManager.
        /// </summary>
        private void OnResponse(CommonMsg commonMsg, byte[] data)
        {
            if (commonMsg.MsgId > 0) {

                if (_pingRequest != null && _pingRequest.Id == commonMsg.MsgId) {
                    PingSuccess(data);
                }
                else {
                    _client.RequestManager.OnResponse(commonMsg.MsgId, commonMsg.Error, data);
                }

                if (commonMsg.NeedAck) {
                    SendAck(commonMsg, MsgType.RESP_ACK);
                }
            }
        }

        private void OnCom(CommonMsg commonMsg, byte[] data)
        {
            _client.OnCom(commonMsg, data);
        }

        /// <summary>
        /// The ack echoes Cmd, SubCmd and MsgId with NeedAck false, so the peer is not asked to ack
        /// the ack.
        /// </summary>
        private void SendAck(CommonMsg msgIn, MsgType msgType)
        {
            var builder = new FlatBufferBuilder(1);
            CommonMsg.StartCommonMsg(builder);
            CommonMsg.AddNeedAck(builder, false);
            CommonMsg.AddMsgType(builder, msgType);
            CommonMsg.AddCmd(builder, msgIn.Cmd);
            CommonMsg.AddSubCmd(builder, msgIn.SubCmd);
            CommonMsg.AddMsgId(builder, msgIn.MsgId);

            var offsetResp = CommonMsg.EndCommonMsg(builder);
            CommonMsg.FinishCommonMsgBuffer(builder, offsetResp);
            // FlatBufferBuilder fills its buffer from the back, so the finished message is the
            // Offset bytes that start at DataBuffer.Position.
            var memory = new System.IO.MemoryStream(builder.DataBuffer.ToFullArray(), builder.DataBuffer.Position, builder.Offset);
            var data = memory.ToArray();

            WebSocketSend(data);
        }

        private void OnDisconnect(CloseEventArgs e)
        {
            ProcessOnDisconnect("network disconnect");
        }

        /// <summary>
        /// Reached only from a successful ping. The State guard makes later heartbeat successes
        /// no-ops. Queued requests are flushed before the callbacks run. The values are snapshotted
        /// with ToList, so once-only entries can be removed inside the loop.
        /// </summary>
        private void ProcessOnConnected()
        {
            if (IsBlocked) return;

            if (State != ConnectionState.Connected) {

                State = ConnectionState.Connected;

                while (_requestQueue.Count > 0) {
                    var request = _requestQueue.Dequeue();
                    WebSocketSend(request.Param);
                }

                var values = _onConnectedCallback.Values.ToList();
                foreach (var callback in values) {
                    ActionUtil.Execute(callback.Action);
                    if (callback.IsOnce) _onConnectedCallback.Remove(callback.Id);
                }
            }
        }

        /// <summary>
        /// The State guard makes the callbacks and the request failure run once per drop, even when
        /// the timeout, the close event and the ping error all fire.
        /// </summary>
        private void ProcessOnDisconnect(string reason)
        {
            if (IsBlocked) return;

            if (State != ConnectionState.Disconnect) {
                State = ConnectionState.Disconnect;
                StopConnectTimeout();

                var values = _onDisconnectCallback.Values.ToList();
                foreach (var callback in values) {
                    ActionUtil.Execute(callback.Action);
                    if (callback.IsOnce) _onDisconnectCallback.Remove(callback.Id);
                }

                // Callbacks run first. Then queued requests are discarded and every request
                // RequestManager is tracking is failed with SOCKET_DISCONNECT.
                _requestQueue.Clear();
                _client.RequestManager.AllRequestError(ErrorCode.SOCKET_DISCONNECT);
            }
        }

        private void StopPing()
        {
            if (_ping != null) _ping.Stop();
        }

        private void DelayPing()
        {
            StopPing();
            // Falls back to DefaultPingTime, which is 5, when no client was supplied.
            var time = _client != null ? _client.GetPingTime() : DefaultPingTime;
            _ping = RealtimeHelper.Delay(time, Ping);
        }

        /// <summary>
        /// StopPing cancels the pending delayed ping, so only this send is in flight. A reply
        /// within the 5 timeout goes to OnPingSuccess, otherwise PingError leads to OnPingError.
        /// </summary>
        private void Ping()
        {
            if (IsBlocked) {
                Debug.Log("ConnectionManager IsBlocked");
                return;
            }

            StopPing();

            _pingRequest = GetPingRequest();
            _pingRequest.SetOnSuccess(OnPingSuccess);
            _pingRequest.SetOnError(OnPingError);
            WebSocketSend(_pingRequest.Param);
            _pingRequest.StartTimeout(5, () => {
                PingError(ErrorCode.SOCKET_REQUEST_TIME_OUT);
            });
        }

        /// <summary>
        /// Clearing _pingRequest after completing it means a later timeout or reply finds null and
        /// does nothing.
        /// </summary>
        private void PingSuccess(byte[] data)
        {
            if (_pingRequest != null) {
                _pingRequest.Success(data);
                _pingRequest = null;
            }
        }

        private void PingError(ErrorCode error)
        {
            if (_pingRequest != null) {
                _pingRequest.Error((short) error);
                _pingRequest = null;
            }
        }

        /// <summary>
        /// The success both confirms the link and schedules the next ping, which forms the
        /// heartbeat loop.
        /// </summary>
        private void OnPingSuccess(byte[] data)
        {
            ProcessOnConnected();
            DelayPing();
        }

        /// <summary>
        /// ProcessOnDisconnect sets Disconnect first, so TryConnect can open a fresh socket. The
        /// final DelayPing replaces the ping that TryConnect armed.
        /// </summary>
        private void OnPingError(int error)
        {
            ProcessOnDisconnect("by ping");
            TryConnect();
            DelayPing();
        }

        #region raw request

        /// <summary>
        /// The id from GenMsgId(0) is kept on the Request so OnResponse can match the reply.
        /// </summary>
        private Request GetPingRequest()
        {
            var builder = new FlatBufferBuilder(1);

            var msgId = RealtimeHelper.GenMsgId(0);

            CommonMsg.StartCommonMsg(builder);
            CommonMsg.AddNeedAck(builder, false);
            CommonMsg.AddMsgType(builder, MsgType.REQ);
            CommonMsg.AddCmd(builder, Cmd.PING);
            CommonMsg.AddSubCmd(builder, SubCmd.NONE);
            CommonMsg.AddMsgId(builder, msgId);

            var offsetResp = CommonMsg.EndCommonMsg(builder);
            CommonMsg.FinishCommonMsgBuffer(builder, offsetResp);
            var memory = new System.IO.MemoryStream(builder.DataBuffer.ToFullArray(), builder.DataBuffer.Position, builder.Offset);
            var data = memory.ToArray();

            var req = new Request {
                Id = msgId,
                Param = data,
                IsPing = true
            };
            return req;
        }

        #endregion

        #region on connected/disconnected callback

        /// <summary>
        /// The returned id is the handle for RemoveOnConnected. The Once variants return none, so
        /// their entries leave only by running.
        /// </summary>
        public int OnConnected(Action callback)
        {
            var id = NewOnConnectedId();
            _onConnectedCallback[id] = new OnConnectCallback {
                Id = id,
                Action = callback
            };

            return id;
        }

        public void OnConnectedOnce(Action callback)
        {
            var id = NewOnConnectedId();
            _onConnectedCallback[id] = new OnConnectCallback {
                Id = id,
                Action = callback,
                IsOnce = true
            };
        }

        public void RemoveOnConnected(int id)
        {
            _onConnectedCallback.Remove(id);
        }

        public int OnDisconnect(Action callback)
        {
            var id = NewOnCloseId();
            _onDisconnectCallback[id] = new OnConnectCallback {
                Id = id,
                Action = callback
            };

            return id;
        }

        public void OnDisconnectOnce(Action callback)
        {
            var id = NewOnCloseId();
            _onDisconnectCallback[id] = new OnConnectCallback {
                Id = id,
                Action = callback,
                IsOnce = true
            };
        }

        public void RemoveOnDisconnect(int id)
        {
            _onDisconnectCallback.Remove(id);
        }

        /// <summary>
        /// Pre-increment, so id 0 is never issued.
        /// </summary>
        private int NewOnConnectedId()
        {
            _onConnectedIdCounter++;
            return _onConnectedIdCounter;
        }

        private int NewOnCloseId()
        {
            _onDisconnectIdCounter++;
            return _onDisconnectIdCounter;
        }

        #endregion

        /// <summary>
        /// Acts only on the first call until InitSettingAndConnect clears the flag. While the flag
        /// is set, TryConnect ignores every call, so reconnecting is left to
        /// RealtimeHelper.SwitchServer.
        /// </summary>
        public void OnSwitchServer()
        {
            if (!IsSwitchServer) {
                _isSwitchServer = true;

                _client.RequestManager.SendRemainRequestOnConnected();

                RealtimeHelper.SwitchServer(_client);
            }
        }
    }
}
