/*
 * Fetches the latest guild chat messages, passing the updateTime flag. It also exposes the final
 * message of the returned list and that message's creation time.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ChatHistoryRequest : SocketRequest {
    public bool UpdateTime { get; set; }
    public override Dictionary<string, object> GetParam() {

        var param = new Dictionary<string, object>();
        param.Add("updateTime", UpdateTime);
        return param;
    }

    public override SubCmd GetCommand() {
        return SubCmd.GUILD_CHAT_GET_LAST_MESSAGES;
    }
}

public class ChatHistoryResponse : ApiResponse {
    public List<GuildChatMessage> messages { get; set; }

    public override void ParseData(Dictionary<string, object> data) {
        messages = Parser.GetListModel<GuildChatMessage>(data, "messages");
    }

    public GuildChatMessage LastMessage {
        get {
            // A null list and an empty list both give null here.
            if(messages != null && messages.Count > 0)
                return messages[messages.Count - 1];
            return null;
        }
    }

    public long getLastTime() {
        // Reads Created from the same final entry that LastMessage returns, and gives 0 for a null
        // or empty list.
        if(messages != null && messages.Count > 0) {
            return messages[messages.Count - 1].Created;
        }
        return 0;
    }
}
