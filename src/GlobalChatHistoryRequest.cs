/*
 * Fetches the latest global chat messages for one channel, sent as channelId, and reads them as
 * GuildChatMessage models, the same type that guild chat history uses.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class GlobalChatHistoryRequest : SocketRequest {
    public long ChannelId { get; set; }
    public override Dictionary<string, object> GetParam() {
        
        var param = new Dictionary<string, object>();
        param.Add("channelId", ChannelId);
        return param;
    }

    public override SubCmd GetCommand() {
        return SubCmd.GLOBAL_CHAT_GET_LAST_MESSAGES;
    }
}

public class GlobalChatHistoryResponse : ApiResponse {
    public List<GuildChatMessage> messages { get; set; }

    public override void ParseData(Dictionary<string, object> data) {
        messages = Parser.GetListModel<GuildChatMessage>(data, "messages");
    }
}
