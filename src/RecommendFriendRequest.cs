/*
 * Sends the friend recommend command with Level as level; it derives from SocketRequest directly,
 * so no senderId is added to the parameters.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RecommendFriendRequest : SocketRequest {
    public int Level {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("level", Level);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_RECOMMEND;
    }
}
