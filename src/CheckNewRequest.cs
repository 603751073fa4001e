/*
 * Socket request for the friend check-new command; its only parameter, friendIds, is ListId passed
 * through Parser.ConvertListValue.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class CheckNewRequest : SocketRequest {
    /// <summary>
    /// GetParam reads this, so set it before the request is sent.
    /// </summary>
    public List<long> ListId {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("friendIds", Parser.ConvertListValue(ListId));
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.FRIEND_CHECK_NEW;
    }
}
