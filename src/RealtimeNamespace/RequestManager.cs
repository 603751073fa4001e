using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;

namespace RealtimeNamespace
{
    /// <summary>
    /// The requests of one client that wait for their replies, by message id. A request is sent
    /// through the ConnectionManager (queued until the socket is connected) and settled by the reply
    /// of its id, by its timeout, or by a disconnect.
    /// </summary>
    public class RequestManager
    {
        private readonly RealtimeClient _client;
        private readonly Dictionary<int, Request> _requests = new Dictionary<int, Request>();

        public RequestManager(RealtimeClient client)
        {
            _client = client;
        }

        /// <summary>
        /// A request sent again under the id of one still waiting takes its place.
        /// </summary>
        public void Request(int id, byte[] param, Action<byte[]> onSuccess, Action<int> onError)
        {
            var request = new Request {
                Id = id,
                Param = param
            };
            request.SetOnSuccess(onSuccess);
            request.SetOnError(onError);
            _requests[id] = request;
            request.StartTimeout(Config.DefaultTimeout, () => {
                Request waiting;
                if (_requests.TryGetValue(id, out waiting) && waiting == request) {
                    _requests.Remove(id);
                    request.Error((short) ErrorCode.SOCKET_REQUEST_TIME_OUT);
                }
            });
            _client.ConnectionManager.QueueRequest(request);
        }

        /// <summary>
        /// A reply with no waiting request (answered already, timed out) is dropped.
        /// </summary>
        public void OnResponse(int msgId, ErrorCode error, byte[] data)
        {
            Request request;
            if (!_requests.TryGetValue(msgId, out request)) return;
            _requests.Remove(msgId);
            if (error == ErrorCode.NONE)
                request.Success(data);
            else
                request.Error((short) error);
        }

        public void AllRequestError(ErrorCode error)
        {
            var requests = _requests.Values.ToList();
            _requests.Clear();
            foreach (var request in requests) {
                request.Error((short) error);
            }
        }

        /// <summary>
        /// The requests still waiting are sent again once the socket is connected again (to the
        /// server switched to).
        /// </summary>
        public void SendRemainRequestOnConnected()
        {
            _client.ConnectionManager.OnConnectedOnce(() => {
                foreach (var request in _requests.Values.ToList()) {
                    _client.ConnectionManager.QueueRequest(request);
                }
            });
        }
    }
}
