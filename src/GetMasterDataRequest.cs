/*
 * Sends the sync master data command for one segment, with Segment as segmentKey and
 * ListEmptyModel as emptyModels; the list is passed as is, not through Parser.ConvertListValue.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetMasterDataRequest : SocketRequest {
    public long Segment {
        get;
        set;
    }

    public List<string> ListEmptyModel {
        get;
        set;
    }

    public override SubCmd GetCommand() {
        return SubCmd.SYNC_MASTER_DATA;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("segmentKey", Segment);
        dictionary.Add("emptyModels", ListEmptyModel);
        return dictionary;
    }
}
