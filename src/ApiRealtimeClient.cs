/*
 * Wraps a realtime connection in a service that packs API, guild and auth requests into
 * FlatBuffers ApiMsg envelopes and turns replies back into JSON text. Each public request method
 * builds its payload table and the envelope in one builder. The private Request then copies the
 * finished bytes out and sends them, running ProcessResponse before onSuccess. Server notices
 * registered with OnNotifyApi are decoded the same way. While a battle runs and the shop is not
 * showing, notices whose JSON lacks the UserGuild type name wait in a queue until
 * ProcessNotifyQueue is called. Connection, disconnect, minimize and resume calls pass straight
 * through to the client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Google.FlatBuffers;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;

public class ApiRealtimeClient : Service<ApiRealtimeClient>
{
    /// <summary>
    /// Response type handed to RequestHelper.ParseJson for the user-context notice; its own
    /// ParseData override reads nothing from the data.
    /// </summary>
    public class NotifyApiResponse : ApiResponse
    {
        public NotifyApiResponse()
        {
        }

        public override void ParseData(Dictionary<string, object> data)
        {
        }
    }

    private readonly IRealtimeClient _client;

    private readonly Queue<Action> _notifyQueue = new Queue<Action>();
    /// <summary>
    /// Type name matched as a substring of notice JSON to pick which notices still run at once
    /// during battle.
    /// </summary>
    private readonly string _modelUserGuild = typeof(UserGuild).Name;

    public ApiRealtimeClient()
    {
        _client = new RealtimeClient(this);
        // InitSetting is called only when both the server setting and its connect section exist;
        // otherwise it is skipped.
        var setting = MasterSettingService.ServerSetting;
        if (setting != null)
            if (setting.ApiSettingConnect != null)
                _client.InitSetting(setting.ApiSettingConnect);
        // The user-context notice is only parsed: parsing applies the user context it carries.
        OnNotifyApi(SubCmd.NOTIFY_UPDATE_USER_CONTEXT,
            json => { RequestHelper.ParseJson<NotifyApiResponse>(json, null, null); });
        // The maintenance and update-app notices first refetch the setting, and their checks run
        // in its completion callback, so the check happens only after the refetch finishes.
        OnNotifyApi(SubCmd.NOTIFY_UPDATE_SETTING_MAINTENANCE, () =>
        {
            Service<MaintenanceService>.Instance.GetSetting(() =>
            {
                Service<MaintenanceService>.Instance.OnUpdateSettingMaintenance();
            });
        });
        OnNotifyApi(SubCmd.NOTIFY_UPDATE_SETTING_UPDATE_APP, () =>
        {
            Service<MaintenanceService>.Instance.GetSetting(() =>
            {
                Service<MaintenanceService>.Instance.CheckForceUpdateApp();
            });
        });
        OnNotifyApi(SubCmd.NOTIFY_UPDATE_SETTING_UPDATE_MASTER_DATA, () => { Service<MaintenanceService>.Instance.CheckForceUpdateData(); });
        OnNotifyApi(SubCmd.NOTIFY_BAN_ACCOUNT, () => { Service<MaintenanceService>.Instance.CheckBanAccount(false); });
    }

    /// <summary>
    /// Sends a string parameter as an ApiReq table. The envelope's data type tag is
    /// ApiReqAcceptGzip, and ProcessResponse accepts a reply tagged either ApiReq or ApiRespGzip.
    /// </summary>
    public void Request(int id, SubCmd subCmd, string param, Action<object> onSuccess = null,
        Action<int> onError = null)
    {
        // FlatBuffers cannot create a nested object while a table is open. The string and ApiReq
        // table must therefore be built before StartApiMsg. The builder starts at size 1 and grows
        // as needed.
        FlatBufferBuilder fbb = new FlatBufferBuilder(1);
        var param1 = fbb.CreateString(param);
        var msgId = RealtimeHelper.GenMsgId(id);

        Offset<ApiReq> apiReq = ApiReq.CreateApiReq(fbb, param1);
        ApiMsg.StartApiMsg(fbb);
        ApiMsg.AddNeedAck(fbb, false);
        ApiMsg.AddMsgType(fbb, MsgType.REQ);
        ApiMsg.AddCmd(fbb, Cmd.API);
        ApiMsg.AddSubCmd(fbb, subCmd);
        ApiMsg.AddMsgId(fbb, msgId);
        ApiMsg.AddDataType(fbb, AnyApiMsg.ApiReqAcceptGzip);
        ApiMsg.AddData(fbb, apiReq.Value);
        Offset<ApiMsg> offset = ApiMsg.EndApiMsg(fbb);
        // Finishing writes the root offset, which lets GetRootAsApiMsg read the bytes back.
        ApiMsg.FinishApiMsgBuffer(fbb, offset);
        LogRequest(msgId, Cmd.API, subCmd);
        Request(msgId, fbb, onSuccess, onError);
    }

    /// <summary>
    /// Builds the same envelope as Request but tags the data as ApiReq and registers no reply
    /// callback. The client is given the caller's id, while the envelope carries msgId.
    /// </summary>
    public void SendOneWay(int id, SubCmd subCmd, string param)
    {
        FlatBufferBuilder fbb = new FlatBufferBuilder(1);
        var param1 = fbb.CreateString(param);
        var msgId = RealtimeHelper.GenMsgId(id);

        Offset<ApiReq> apiReq = ApiReq.CreateApiReq(fbb, param1);
        ApiMsg.StartApiMsg(fbb);
        ApiMsg.AddNeedAck(fbb, false);
        ApiMsg.AddMsgType(fbb, MsgType.REQ);
        ApiMsg.AddCmd(fbb, Cmd.API);
        ApiMsg.AddSubCmd(fbb, subCmd);
        ApiMsg.AddMsgId(fbb, msgId);
        ApiMsg.AddDataType(fbb, AnyApiMsg.ApiReq);
        ApiMsg.AddData(fbb, apiReq.Value);
        Offset<ApiMsg> offset = ApiMsg.EndApiMsg(fbb);
        ApiMsg.FinishApiMsgBuffer(fbb, offset);
        LogRequest(msgId, Cmd.API, subCmd);
        // The finished message fills the tail of the backing array, starting at
        // DataBuffer.Position and running for Offset bytes. For example, a 64-byte array with
        // Position 40 and Offset 24 yields bytes 40 to 63.
        MemoryStream ms = new MemoryStream(fbb.DataBuffer.ToFullArray(), fbb.DataBuffer.Position, fbb.Offset);
        _client.SendOneWay(id, ms.ToArray());
    }

    /// <summary>
    /// Unlike the API requests, this envelope sets NeedAck to true, has no SubCmd, and carries the
    /// token together with the client's MaxNotifyId. The AuthReq table is closed before StartApiMsg
    /// for the same nesting reason as in Request.
    /// </summary>
    public void AuthRequest(int id, string token, Action<object> onSuccess = null, Action<int> onError = null)
    {
        FlatBufferBuilder fbb = new FlatBufferBuilder(1);
        var token1 = fbb.CreateString(token);
        var msgId = RealtimeHelper.GenMsgId(id);
        AuthReq.StartAuthReq(fbb);
        AuthReq.AddToken(fbb, token1);
        AuthReq.AddNotifyMsgId(fbb, _client.MaxNotifyId);
        Offset<AuthReq> authReq = AuthReq.EndAuthReq(fbb);

        ApiMsg.StartApiMsg(fbb);
        ApiMsg.AddNeedAck(fbb, true);
        ApiMsg.AddMsgType(fbb, MsgType.REQ);
        ApiMsg.AddCmd(fbb, Cmd.AUTH);
        ApiMsg.AddMsgId(fbb, msgId);
        ApiMsg.AddDataType(fbb, AnyApiMsg.AuthReq);
        ApiMsg.AddData(fbb, authReq.Value);
        Offset<ApiMsg> offset = ApiMsg.EndApiMsg(fbb);
        ApiMsg.FinishApiMsgBuffer(fbb, offset);
        LogRequest(msgId, Cmd.AUTH, SubCmd.NONE);
        Request(msgId, fbb, onSuccess, onError);
    }

    private void LogRequest(long reqId, Cmd cmd, SubCmd subCmd)
    {

    }

    /// <summary>
    /// Same flow as Request, but the payload is an ApiGuildReq carrying the guild and user ids next
    /// to the string parameter.
    /// </summary>
    public void GuildRequest(int id, long guildId, long userId, SubCmd subCmd, string param,
        Action<object> onSuccess = null, Action<int> onError = null)
    {
        FlatBufferBuilder fbb = new FlatBufferBuilder(1);
        var param1 = fbb.CreateString(param);
        var msgId = RealtimeHelper.GenMsgId(id);

        Offset<ApiGuildReq> guildReq = ApiGuildReq.CreateApiGuildReq(fbb, param1, guildId, userId);
        ApiMsg.StartApiMsg(fbb);
        ApiMsg.AddNeedAck(fbb, false);
        ApiMsg.AddMsgType(fbb, MsgType.REQ);
        ApiMsg.AddCmd(fbb, Cmd.API);
        ApiMsg.AddSubCmd(fbb, subCmd);
        ApiMsg.AddMsgId(fbb, msgId);
        ApiMsg.AddDataType(fbb, AnyApiMsg.ApiGuildReq);
        ApiMsg.AddData(fbb, guildReq.Value);
        Offset<ApiMsg> offset = ApiMsg.EndApiMsg(fbb);
        ApiMsg.FinishApiMsgBuffer(fbb, offset);
        LogRequest(msgId, Cmd.API, subCmd);
        Request(msgId, fbb, onSuccess, onError);
    }

    /// <summary>
    /// The finished bytes are copied out the same way as in SendOneWay. On success, the reply is
    /// decoded and the result, a JSON string or null, goes to onSuccess. onError is handed to the
    /// client unchanged.
    /// </summary>
    private void Request(int id, FlatBufferBuilder fbb, Action<object> onSuccess = null, Action<int> onError = null)
    {
        MemoryStream ms = new MemoryStream(fbb.DataBuffer.ToFullArray(), fbb.DataBuffer.Position, fbb.Offset);
        byte[] bytes = ms.ToArray();
        _client.Request(id, bytes, (data =>
        {
            object o = ProcessResponse(data);
            if (onSuccess != null)
                onSuccess(o);
        }), onError);
    }

    /// <summary>
    /// Yields text only for Cmd.API messages whose data is ApiReq or ApiRespGzip. Any other command
    /// or type, a missing table, or empty gzip bytes gives null.
    /// </summary>
    private object ProcessResponse(byte[] data)
    {
        ByteBuffer bb = new ByteBuffer(data);
        var apiMsg = ApiMsg.GetRootAsApiMsg(bb);
        object json = null;
        switch (apiMsg.Cmd)
        {
            case Cmd.API:
                if (apiMsg.DataType == AnyApiMsg.ApiReq)
                {
                    var apiResp = apiMsg.Data<ApiReq>();
                    if (apiResp != null)
                        json = apiResp.Value.Data;
                }
                else if (apiMsg.DataType == AnyApiMsg.ApiRespGzip)
                {
                    var apiRespGzip = apiMsg.Data<ApiRespGzip>();
                    if (apiRespGzip != null)
                    {
                        var dataBytes = apiRespGzip.Value.GetDataBytes();
                        if (dataBytes != null)
                        {
                            var bytes = dataBytes.Value;
                            if (bytes.Count > 0)
                            {
                                // The segment is a view into the whole message buffer, so only
                                // Count bytes from Offset are copied before decompressing.
                                var newBytes = new byte[bytes.Count];
                                Array.Copy(bytes.Array, bytes.Offset, newBytes, 0, bytes.Count);
                                json = CompressUtil.GZipDecompress(newBytes);
                            }
                        }
                    }
                }

                break;
        }

        return json;
    }

    public void OnMinimize()
    {
        _client.OnMinimize();
    }

    public void OnResume()
    {
        _client.OnResume();
    }

    /// <summary>
    /// The returned id is what RemoveOnConnected takes; OnClose and RemoveOnClose pair up the same
    /// way over the client's disconnect handlers.
    /// </summary>
    public int OnConnected(Action action)
    {
        return _client.OnConnected(action);
    }

    public void OnConnectedOnce(Action action)
    {
        _client.OnConnectedOnce(action);
    }

    public void RemoveOnConnected(int id)
    {
        _client.RemoveOnConnected(id);
    }

    public int OnClose(Action action)
    {
        return _client.OnDisconnect(action);
    }

    public void OnCloseOnce(Action action)
    {
        _client.OnDisconnectOnce(action);
    }

    public void RemoveOnClose(int id)
    {
        _client.RemoveOnDisconnect(id);
    }

    public void Block()
    {
        _client.Block();
    }

    public void DisconnectWithoutCallback()
    {
        _client.DisconnectWithoutCallback();
    }

    /// <summary>
    /// The callback is wrapped to drop the JSON, so it still gets the null check and battle queuing
    /// of the string overload.
    /// </summary>
    public void OnNotifyApi(SubCmd subCmd, Action callback)
    {
        OnNotifyApi(subCmd, (json) =>
        {
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// Handlers are keyed by subCmd cast to short. A null decode logs an error and skips the
    /// callback. For example, a NOTIFY_BAN_ACCOUNT notice arriving during battle with the shop
    /// closed is queued unless its JSON contains "UserGuild".
    /// </summary>
    public void OnNotifyApi(SubCmd subCmd, Action<string> callback)
    {
        _client.OnNotifyApi((short) subCmd, (data) =>
        {
            // The cast relies on ProcessResponse yielding a string or null for notices.
            var json = (string) ProcessResponse(data);
            if (json != null)
            {
                if (Service<BattleService>.Instance.IsInBattle() && !Service<ShopService>.Instance.IsShowingShop())
                {
                    if (json.Contains(_modelUserGuild))
                    {
                        ActionUtil.Execute(callback, json);
                    }
                    else
                    {
                        _notifyQueue.Enqueue(() => { ActionUtil.Execute(callback, json); });
                    }
                }
                else
                    ActionUtil.Execute(callback, json);
            }
            else
                Debug.LogError("Json null: " + subCmd);
        });
    }

    /// <summary>
    /// Runs queued notices in arrival order, then onSuccess. Count is rechecked on every pass, so
    /// an action enqueued during draining also runs before onSuccess.
    /// </summary>
    public void ProcessNotifyQueue(Action onSuccess)
    {
        while (_notifyQueue.Count > 0)
        {
            var action = _notifyQueue.Dequeue();
            ActionUtil.Execute(action);
        }

        ActionUtil.Execute(onSuccess);
    }

    /// <summary>
    /// Only the client's handler is removed; notices already in _notifyQueue stay queued.
    /// </summary>
    public void RemoveOnNotifyApi(SubCmd subCmd)
    {
        _client.RemoveOnNotifyApi((short) subCmd);
    }
}
