/*
 * Sends the multi send-honor command with no receiver id, only the current user's senderId,
 * nickname and avatar id, all read from UserInfoService when GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class SendAllHonorRequest : BaseFriendRequest {
    public override Dictionary<string, object> GetParam() {
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        var dictionary = base.GetParam();
        dictionary.Add("senderNickname", userInfo.Nickname);
        dictionary.Add("senderAvatar", userInfo.AvatarId);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_SEND_HONOR_MULTI;
    }
}
