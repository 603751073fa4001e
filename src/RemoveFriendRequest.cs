/*
 * Sends the friend remove command; BaseFriendRequest supplies senderId, then FriendId goes in as
 * receiverId and the Cancel flag as cancel.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RemoveFriendRequest : BaseFriendRequest {
    public long FriendId {
        get;
        set;
    }

    public bool Cancel {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = base.GetParam();
        dictionary.Add("receiverId", FriendId);
        dictionary.Add("cancel", Cancel);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_REMOVE;
    }
}
