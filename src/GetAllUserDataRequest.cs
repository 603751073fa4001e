/*
 * Sends the sync all-user-data command for the model names in ListModel, sent as userData after
 * Parser.ConvertListValue.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetAllUserDataRequest : SocketRequest {
    public List<string> ListModel;

    public override Dictionary<string, object> GetParam() {
        return new Dictionary<string, object> { { "userData", Parser.ConvertListValue(ListModel) } };
    }

    public override SubCmd GetCommand() {
        return SubCmd.SYNC_GET_ALL_USER_DATA;
    }
}
