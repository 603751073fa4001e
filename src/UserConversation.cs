/// <summary>
/// Conversation of user
/// </summary>
public class UserConversation : UserModel
{
    #region Constructor

    public UserConversation()
    {
    }

    public UserConversation(StoryScreenType screenType, long conversationId, long locatedId, EventStatusType status)
    {
        // -1 marks a conversation not yet stored on the server.
        Id = -1;
        ScreenType = screenType;
        ConversationId = conversationId;
        LocatedId = locatedId;
        Status = status;
    }

    #endregion

    #region Property

    /// <summary>
    /// Screen type
    /// </summary>
    [KeyName("screenType")]
    public StoryScreenType ScreenType { get; set; }

    /// <summary>
    /// Conversation ID in story/conversationhelper
    /// </summary>
    [KeyName("conversationId")]
    public long ConversationId { get; set; }

    /// <summary>
    /// ID of chapter/conversation/stage
    /// </summary>
    [KeyName("locatedId")]
    public long LocatedId { get; set; }

    /// <summary>
    /// Shown update
    /// </summary>
    [KeyName("status")]
    public EventStatusType Status { get; set; }
    #endregion
}
