/*
 * Sends the friend viewed command with ListId as friendIds through Parser.ConvertListValue, the
 * same key and conversion that CheckNewRequest uses.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ViewListRequest : SocketRequest {
    public List<long> ListId {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("friendIds", Parser.ConvertListValue(ListId));
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_VIEWED;
    }
}
