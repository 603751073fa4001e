using System.Collections.Generic;

/// <summary>
/// One chat channel (global or guild): its messages as the list shows them, and the listener it
/// holds on the chat socket while its view lives.
/// </summary>
public class ChatChannelViewModel : ChatChannelViewModelBase
{
    public List<ChatMsgData> MessageDatas = new List<ChatMsgData>();

    /// <summary>
    /// The id of this channel's listener on ChatRealtimeClient; 0 when none.
    /// </summary>
    public int ReceiveChatMsgId;

    public ChatChannelViewModel(string id) : base(id)
    {
    }

    public void CleanupEvents()
    {
        if (ReceiveChatMsgId > 0)
        {
            Service<ChatRealtimeClient>.Instance.RemoveOnReceiveChatMsg(ReceiveChatMsgId);
            ReceiveChatMsgId = 0;
        }
    }
}
