/*
 * Sends the adventure tower continue command with an empty parameter dictionary, built new on
 * every GetParam call.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class TowerContinueRequest : SocketRequest {
    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.ADVENTURE_TOWER_CONTINUE;
    }
}
