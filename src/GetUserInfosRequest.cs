/*
 * Sends a list of user ids under the key userIds with USER_GET_INFO_COMMON.
 */
using System.Collections.Generic;

public class GetUserInfosRequest : SocketRequest
{
    public GetUserInfosRequest()
    {
        // Initialised empty, so GetParam sends an empty list rather than null when no ids are
        // added, unless a caller replaces the list.
        UserIds = new List<long>();
    }

    public List<long> UserIds { get; set; }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.USER_GET_INFO_COMMON;
    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("userIds", UserIds);
        return data;
    }
}
