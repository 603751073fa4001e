/*
 * Sends the single send-honor command: BaseFriendRequest supplies senderId, then FriendId goes in
 * as receiverId with the current user's nickname and avatar id, read from UserInfoService each
 * time GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class SendHonorRequest : BaseFriendRequest {
    public long FriendId {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        var dictionary = base.GetParam();
        dictionary.Add("receiverId", FriendId);
        dictionary.Add("senderNickname", userInfo.Nickname);
        dictionary.Add("senderAvatar", userInfo.AvatarId);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_SEND_HONOR;
    }
}
