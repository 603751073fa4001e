/*
 * Sends the adventure tower start command with masterStageId and the isTutorial flag under keys
 * spelled the same as the properties.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class StartTowerRequest : SocketRequest {
    public long masterStageId {
        get;
        set;
    }

    public bool isTutorial {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("masterStageId", masterStageId);
        dictionary.Add("isTutorial", isTutorial);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.ADVENTURE_TOWER_START;
    }
}
