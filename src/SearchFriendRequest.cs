/*
 * Sends the friend search command with Nickname as nickname; the string is added unchanged, and a
 * null value is handed to Json.Serialize as is.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class SearchFriendRequest : SocketRequest {
    public string Nickname {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("nickname", Nickname);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_SEARCH;
    }
}
