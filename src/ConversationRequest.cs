/*
 * Sends a conversation status update for a story screen under CONVERSATION_UPDATE, with the screen
 * type, conversation id, status and located id.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class ConversationRequest : SocketRequest
{
    public StoryScreenType ScreenType { get; set; }

    public long ConversationId { get; set; }

    public EventStatusType Status { get; set; }

    public long LocatedId { get; set; }

    public ConversationRequest()
    {
        // Both flags are set in the constructor, so every new instance starts with DisableLoading
        // and DisableRetry set to true.
        DisableLoading = true;
        DisableRetry = true;
    }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("screenType", ScreenType);
        param.Add("conversationId", ConversationId);
        param.Add("status", Status);
        param.Add("locatedId", LocatedId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.CONVERSATION_UPDATE;
    }
}
