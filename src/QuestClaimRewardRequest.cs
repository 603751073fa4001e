/*
 * Builds the QUEST_CLAIM_REWARD request for one item of a user quest, sending the quest item id
 * under "masterQuestItemId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class QuestClaimRewardRequest : SocketRequest
{
    public long UserQuestId { get; set; }

    public long QuestItemId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "userQuestId" , UserQuestId },
            { "masterQuestItemId", QuestItemId }
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.QUEST_CLAIM_REWARD;
    }

    /// <summary>
    /// Delegates to QuestService with the same two ids the request sends, so both ids must be set
    /// before this is called.
    /// </summary>
    public bool IsLastRepeatQuestItem()
    {
        return Service<QuestService>.Instance.IsLastRepeatQuestItem(UserQuestId, QuestItemId);
    }
}
