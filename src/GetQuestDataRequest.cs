/*
 * Sends the quest refresh-user-quest command; GetParam returns a new empty dictionary, so no
 * fields are sent.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetQuestDataRequest : SocketRequest {
    public override Dictionary<string, object> GetParam() {
        return new Dictionary<string, object>();
    }

    public override SubCmd GetCommand() {
        return SubCmd.QUEST_REFRESH_USER_QUEST;
    }
}
