/*
 * Requests master models described by a list of MasterModelRequestInfo entries, sent under the key
 * list with MASTER_DATA_GET_MASTER_MODEL.
 */
using System.Collections.Generic;

public class GetMasterModelRequest : SocketRequest
{
    public GetMasterModelRequest()
    {
        // Starts empty so callers can add entries straight away and GetParam always has a list to
        // convert unless it is replaced.
        List = new List<MasterModelRequestInfo>();
    }

    public List<MasterModelRequestInfo> List { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();

        data.Add("list", Parser.ConvertListModel(List));

        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.MASTER_DATA_GET_MASTER_MODEL;
    }
}
