/*
 * Sends the friend invite command: BaseFriendRequest supplies senderId, and FriendId is added as
 * receiverId, so it must be set before GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class InviteFriendRequest : BaseFriendRequest {
    public long FriendId {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = base.GetParam();
        dictionary.Add("receiverId", FriendId);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_INVITE;
    }
}
