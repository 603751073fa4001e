using System;
using System.Collections.Generic;
using System.IO;
using com.lanbeto.aya2.flatbuffers.api;
using Google.FlatBuffers;

/// <summary>
/// The chat socket, on the address of the api socket: joins and leaves the global and guild
/// channels, sends talk to a channel, and hands every chat message the server passes on (COMM,
/// CHAT_CHANNEL_RECV) to the listeners registered with OnReceiveChatMsg.
/// </summary>
public class ChatRealtimeClient : Service<ChatRealtimeClient>
{
    private readonly IRealtimeClient _client;

    private readonly Dictionary<int, Action<ApiMsg>> _onReceiveChatMsg = new Dictionary<int, Action<ApiMsg>>();

    private int _onReceiveChatMsgId;

    public ChatRealtimeClient()
    {
        _client = new RealtimeClient(this);
        var setting = MasterSettingService.ServerSetting;
        if (setting != null)
            if (setting.ApiSettingConnect != null)
                _client.InitSetting(setting.ApiSettingConnect);
        _client.OnCom((int) SubCmd.CHAT_CHANNEL_RECV, OnReceive);
    }

    /// <summary>
    /// Returns the id to pass to RemoveOnReceiveChatMsg; ids start at 1.
    /// </summary>
    public int OnReceiveChatMsg(Action<ApiMsg> callback)
    {
        _onReceiveChatMsgId++;
        _onReceiveChatMsg[_onReceiveChatMsgId] = callback;
        return _onReceiveChatMsgId;
    }

    public void RemoveOnReceiveChatMsg(int id)
    {
        _onReceiveChatMsg.Remove(id);
    }

    public void SendJoinChannelMsg(long destId, DestType destType, Action<ApiMsg> onSuccess = null, Action<int> onError = null)
    {
        Request(SubCmd.CHAT_CHANNEL_JOIN, destType, destId, null, onSuccess, onError);
    }

    public void SendLeaveChannelMsg(long destId, DestType destType, Action<ApiMsg> onSuccess = null, Action<int> onError = null)
    {
        Request(SubCmd.CHAT_CHANNEL_LEAVE, destType, destId, null, onSuccess, onError);
    }

    /// <summary>
    /// onError receives the server's code, an ErrorCodeChat (CHAT_NOT_GOOD_WORD...) or a socket
    /// error.
    /// </summary>
    public void SendChatMsg(long destId, DestType destType, string content, Action<ApiMsg> onSuccess = null, Action<int> onError = null)
    {
        Request(SubCmd.CHAT_CHANNEL_SEND, destType, destId, content, onSuccess, onError);
    }

    private void Request(SubCmd subCmd, DestType destType, long destId, string content, Action<ApiMsg> onSuccess, Action<int> onError)
    {
        FlatBufferBuilder fbb = new FlatBufferBuilder(1);
        var contentOffset = content != null ? fbb.CreateString(content) : default(StringOffset);
        var msgId = RealtimeHelper.GenMsgId(0);

        Offset<ChatTalkReq> talkReq = ChatTalkReq.CreateChatTalkReq(fbb, destType, destId, contentOffset);
        ApiMsg.StartApiMsg(fbb);
        ApiMsg.AddNeedAck(fbb, false);
        ApiMsg.AddMsgType(fbb, MsgType.REQ);
        ApiMsg.AddCmd(fbb, destType == DestType.GUILD ? Cmd.CHAT_GUILD : Cmd.CHAT_GLOBAL);
        ApiMsg.AddSubCmd(fbb, subCmd);
        ApiMsg.AddMsgId(fbb, msgId);
        ApiMsg.AddDataType(fbb, AnyApiMsg.ChatTalkReq);
        ApiMsg.AddData(fbb, talkReq.Value);
        Offset<ApiMsg> offset = ApiMsg.EndApiMsg(fbb);
        ApiMsg.FinishApiMsgBuffer(fbb, offset);

        MemoryStream ms = new MemoryStream(fbb.DataBuffer.ToFullArray(), fbb.DataBuffer.Position, fbb.Offset);
        _client.Request(msgId, ms.ToArray(), data =>
        {
            if (onSuccess != null)
                onSuccess(ApiMsg.GetRootAsApiMsg(new ByteBuffer(data)));
        }, onError);
    }

    /// <summary>
    /// Runs over a copy of the listeners, so one may remove itself while it runs.
    /// </summary>
    private void OnReceive(byte[] data)
    {
        var apiMsg = ApiMsg.GetRootAsApiMsg(new ByteBuffer(data));
        foreach (var callback in new List<Action<ApiMsg>>(_onReceiveChatMsg.Values))
        {
            ActionUtil.Execute(callback, apiMsg);
        }
    }

    public void OnMinimize()
    {
        _client.OnMinimize();
    }

    public void OnResume()
    {
        _client.OnResume();
    }

    public void Block()
    {
        _client.Block();
    }
}
