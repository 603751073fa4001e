/*
 * Sends the friend view heroes command with FriendId as friendId and no senderId, because it
 * derives from SocketRequest directly.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ViewHeroRequest : SocketRequest {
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
        return SubCmd.FRIEND_VIEW_HEROES;
    }
}
