/*
 * Sends the master data get-model-version command with a new, empty parameter dictionary on each
 * call.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetModelVersionRequest : SocketRequest {
    public override Dictionary<string, object> GetParam() {
        return new Dictionary<string, object>();
    }

    public override SubCmd GetCommand() {
        return SubCmd.MASTER_DATA_GET_MODEL_VERSION;
    }
}
