/*
 * Base friend request whose parameter dictionary starts with the current user's id as senderId;
 * subclasses that call base.GetParam() add fields and override the command.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class BaseFriendRequest : SocketRequest {
    public override Dictionary<string, object> GetParam() {
        return new Dictionary<string, object> {
            {"senderId", Service<UserInfoService>.Instance.UserInfo.Id}
        };
    }

    public override SubCmd GetCommand() {
        return SubCmd.NONE;
    }
}
