/*
 * Base for socket requests: each subclass supplies a command and a parameter dictionary, which is
 * serialized to JSON and sent through ApiRealtimeClient. Request raises a static counter that only
 * its reply callback lowers, so IsAllRequestSuccess stays false while any reply is pending; errors
 * go to kick-out, token-timeout handling or a retry of the same closure.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using com.lanbeto.aya2.flatbuffers.api;
using com.lanbeto.aya2.flatbuffers.common;

public abstract class SocketRequest : BaseRequest {
    private static int _requestCount;

    public static bool IsAllRequestSuccess {
        get {
            return _requestCount <= 0;
        }
    }

    /// <summary>
    /// Error paths never lower the counter, so Reset is the only way to clear counts they leave
    /// behind.
    /// </summary>
    public static void Reset() {
        _requestCount = 0;
    }

    public override void Request<T>(Action<T> onSuccess, Action<StatusCode> onError = null) {
        _requestCount++;
        var command = GetCommand();
        // Parameters are serialized once per call, so every retry sends the same payload even if
        // properties change later.
        var param = Json.Serialize(GetParam());
        var requestTime = 0;
        Action request = null;
        request = () => {
            requestTime++;
            // requestTime is 1 on the first attempt, so ShowLoading gets true only on retries.
            ShowLoading(requestTime > 1);
            if (string.IsNullOrEmpty(CheatResponseJson)) {
                Service<ApiRealtimeClient>.Instance.Request(RequestId, command, param, obj => {
                    _requestCount--;
                    ProcessResponse((string) obj, onSuccess, onError);
                }, error => {
                    if (error == (int) StatusCode.SC_SESSION_MULTI) {
                        ProcessKickOut();
                    } else if (error == (int) StatusCode.SC_SESSION_TIMEOUT) {
                        this.ProcessTokenTimeout();
                    } else {
                        ProcessRetry(error, request, onError);
                    }
                });
            } else {
                ProcessResponse(CheatResponseJson, onSuccess, onError);
            }
        };
        request();
    }

    public void SendOneWay() {
        var command = GetCommand();
        var flatParam = Json.Serialize(GetParam());
        Service<ApiRealtimeClient>.Instance.SendOneWay(RequestId, command, flatParam);
    }

    public void RequestWithoutRetry() {
        var command = GetCommand();
        var param = Json.Serialize(GetParam());
        Service<ApiRealtimeClient>.Instance.Request(RequestId, command, param, delegate (object obj) {
            ProcessResponse<EmptyApiResponse>((string) obj);
        });
    }

    public abstract Dictionary<string, object> GetParam();
    public abstract com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand();
}
