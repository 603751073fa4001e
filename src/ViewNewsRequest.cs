/*
 * Sends a list of master ids under masterIds with the VIEW_NEWS sub-command.
 */
using System.Collections.Generic;
public class ViewNewsRequest : SocketRequest
{
    public ViewNewsRequest()
    {
        // Initialised empty so callers can add ids straight away, and an empty list rather than
        // null is sent if none are added.
        masterIds = new List<long>();
    }
    public List<long> masterIds { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("masterIds", masterIds);
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.VIEW_NEWS;
    }
}
