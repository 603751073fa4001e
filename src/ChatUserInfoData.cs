/// <summary>
/// Plain holder of a chat user's nickname, user id, avatar id and level, carried by
/// OpenChatUserInfoPopupCommand.
/// </summary>
public class ChatUserInfoData
    {
        public ChatUserInfoData(){}
        public string NickName { get; set; }
        public long UserId { get; set; }
        public long AvatarId { get; set; }
        public int Level { get; set; }
}
