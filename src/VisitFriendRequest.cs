/*
 * Sends the friend visit command with FriendId as friendId; it derives from SocketRequest
 * directly, so no senderId is added.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class VisitFriendRequest : SocketRequest {
    public long FriendId {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("friendId", FriendId);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_VISIT;
    }
}
