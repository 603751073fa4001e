/*
 * Builds the QUEST_CLAIM_ALL_REWARD request for one user quest, sending UserQuestId under
 * "userQuestId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class QuestClaimAllRewardRequest : SocketRequest
{
    public long UserQuestId {get;set;}

    public override Dictionary<string, object> GetParam()
    {
         Dictionary<string, object> param = new Dictionary<string, object> {
            { "userQuestId" , UserQuestId }
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.QUEST_CLAIM_ALL_REWARD;
    }
}
