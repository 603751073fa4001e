/*
 * Sends the friend confirm command: BaseFriendRequest supplies senderId, then FriendId is added as
 * receiverId and IsAccept as accept, all read when GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ConfirmFriendRequest : BaseFriendRequest {
    public long FriendId {
        get;
        set;
    }

    public bool IsAccept {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = base.GetParam();
        dictionary.Add("receiverId", FriendId);
        dictionary.Add("accept", IsAccept);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_CONFIRM;
    }
}
