/*
 * Runs one chat channel through the states Closed, Joining and Ready, keeping its view model's
 * message lists filled from the server. ReloadChatChanel registers the socket handler and sends
 * the join; a successful join, and later each matching incoming talk, goes through LoadMessages
 * and SetMessages, which rebuild both lists by calling AddMessage for each message. SendMessage
 * adds the local message through the same AddMessage, and SetStatus later updates it through the
 * returned ChatMsgData. Messages and MessageDatas are always added to and cleared together.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

/// <summary>
/// A chat channel's work: joining it on the chat socket and loading its last messages, sending the
/// typed message, and loading the messages again when the socket brings a message of this channel.
/// </summary>
public class ChatChannelController : ChatChannelControllerBase
{
    public override void InitializeChatChannel(ChatChannelViewModel viewModel)
    {
        base.InitializeChatChannel(viewModel);
    }

    /// <summary>
    /// Joins the channel; once joined it is Ready and its messages are loaded. A failed join leaves
    /// it Closed.
    /// </summary>
    public override void ReloadChatChanel(ChatChannelViewModel viewModel)
    {
        base.ReloadChatChanel(viewModel);
        var client = Service<ChatRealtimeClient>.Instance;
        // Runs before the new receive handler is registered, because each reload subscribes again
        // and stores a fresh id in ReceiveChatMsgId.
        viewModel.CleanupEvents();
        viewModel.ReceiveChatMsgId = client.OnReceiveChatMsg(apiMsg => OnReceiveChatMsg(viewModel, apiMsg));
        // Set before the join is sent, so ChatBoxController.OpenChannel, which skips Joining
        // channels, does not start a second join meanwhile.
        viewModel.ChannelState = ChannelState.Joining;
        client.SendJoinChannelMsg(viewModel.ChannelId, GetDestType(viewModel), apiMsg =>
        {
            viewModel.ChannelState = ChannelState.Ready;
            LoadMessages(viewModel);
        }, error =>
        {
            viewModel.ChannelState = ChannelState.Closed;
        });
    }

    /// <summary>
    /// Nothing is sent for an empty message or while the channel is not Ready. The message shows at
    /// once as Sending, then Sent, NotGoodWord or Error by the server's answer.
    /// </summary>
    public override void SendMessage(ChatChannelViewModel viewModel)
    {
        base.SendMessage(viewModel);
        var content = viewModel.InputMsg;
        if (string.IsNullOrEmpty(content) || viewModel.ChannelState != ChannelState.Ready)
            return;
        // Cleared before the send, so the input box empties at once whatever the server answers.
        viewModel.InputMsg = string.Empty;

        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        // The returned data object is what both callbacks below update, so the shown message
        // changes state in place.
        var data = AddMessage(viewModel, userInfo.UserId, userInfo.Nickname, userInfo.AvatarId, content,
            TimeHelper.CurrentTimeStamp(), ChatMsgType.Client, ChatMsgState.Sending);
        viewModel.ExecuteSetList();

        Service<ChatRealtimeClient>.Instance.SendChatMsg(viewModel.ChannelId, GetDestType(viewModel), content,
            apiMsg => SetStatus(data, ChatMsgState.Sent),
            error => SetStatus(data, error == (int) ErrorCodeChat.CHAT_NOT_GOOD_WORD ? ChatMsgState.NotGoodWord : ChatMsgState.Error));
    }

    private void OnReceiveChatMsg(ChatChannelViewModel viewModel, ApiMsg apiMsg)
    {
        if (apiMsg.DataType != AnyApiMsg.ChatTalkReq)
            return;
        var talk = apiMsg.Data<ChatTalkReq>();
        // A talk for this channel reloads the whole history rather than appending the one message.
        if (talk != null && talk.Value.DestType == GetDestType(viewModel) && talk.Value.DestId == viewModel.ChannelId)
            LoadMessages(viewModel);
    }

    private void LoadMessages(ChatChannelViewModel viewModel)
    {
        if (viewModel.ChannelType == ChannelType.Guild)
        {
            // The guild history request carries no channel id, unlike the global one below.
            var request = new ChatHistoryRequest { UpdateTime = true };
            request.Request<ChatHistoryResponse>(response => SetMessages(viewModel, response.messages));
        }
        else
        {
            var request = new GlobalChatHistoryRequest { ChannelId = viewModel.ChannelId };
            request.Request<GlobalChatHistoryResponse>(response => SetMessages(viewModel, response.messages));
        }
    }

    private void SetMessages(ChatChannelViewModel viewModel, List<GuildChatMessage> messages)
    {
        // Clearing both lists also drops local messages still Sending; their callbacks still
        // update the dropped data objects.
        viewModel.Messages.Clear();
        viewModel.MessageDatas.Clear();
        if (messages != null)
        {
            foreach (var message in messages)
            {
                AddMessage(viewModel, message.UserId, message.UserName, message.AvatarId, message.Content,
                    message.Created, ChatMsgType.Server, ChatMsgState.Sent);
            }
        }
        viewModel.ExecuteSetList();
    }

    private ChatMsgData AddMessage(ChatChannelViewModel viewModel, long userId, string nickname, long avatarId,
        string content, long created, ChatMsgType type, ChatMsgState status)
    {
        var message = CreateViewModel<ChatMsgViewModel>();
        message.UserId = userId;
        message.Nickname = nickname;
        message.AvatarId = avatarId;
        message.Message = content;
        // Shows only hour and minute on a 24-hour clock, for example 14:05, with no date.
        message.Time = TimeManager.TimeStampToServerTime(created).ToString("HH:mm");
        message.Type = type;
        message.Status = status;
        var data = new ChatMsgData
        {
            ViewModel = message,
            UserId = userId,
            Nickname = nickname,
            AvatarId = avatarId,
            Message = content,
            Time = message.Time,
            Type = type,
            Status = status
        };
        // The two-way link lets SetStatus reach the view model from the data object.
        message.Data = data;
        viewModel.Messages.Add(message);
        viewModel.MessageDatas.Add(data);
        return data;
    }

    private static void SetStatus(ChatMsgData data, ChatMsgState status)
    {
        data.Status = status;
        if (data.ViewModel != null)
            data.ViewModel.Status = status;
    }

    private static DestType GetDestType(ChatChannelViewModel viewModel)
    {
        // Any channel type other than Guild is sent as GLOBAL.
        return viewModel.ChannelType == ChannelType.Guild ? DestType.GUILD : DestType.GLOBAL;
    }
}
