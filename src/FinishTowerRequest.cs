/*
 * Sends the adventure tower finish command with four values: the user's tower stage id, the master
 * stage id, a success flag and whether a friend helper was summoned.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class FinishTowerRequest : SocketRequest {
    public long userTowerStageId {
        get;
        set;
    }

    public long masterStageId {
        get;
        set;
    }

    public bool success {
        get;
        set;
    }

    public bool summonFriendHelper {
        get;
        set;
    }

    /// <summary>
    /// Keys are written out by hand, so renaming a property leaves the key that is sent unchanged.
    /// </summary>
    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("userTowerStageId", userTowerStageId);
        dictionary.Add("masterStageId", masterStageId);
        dictionary.Add("success", success);
        dictionary.Add("summonFriendHelper", summonFriendHelper);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.ADVENTURE_TOWER_FINISH;
    }
}
