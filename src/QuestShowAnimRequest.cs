/*
 * QuestAnim pairs a user quest with quest item ids and a show-animation flag. QuestShowAnimRequest
 * de-duplicates a list of these and sends it with QUEST_UPDATE_SHOW_ANIM.
 */
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;

public class QuestAnim : BaseModel
{
    public QuestAnim()
    {
        userQuestId = 0;
        masterQuestItemIds = new List<long>();
        isShowAnim = false;
    }

    public long userQuestId { get; set; }

    public List<long> masterQuestItemIds { get; set; }

    public bool isShowAnim { get; set; }
}

public class QuestShowAnimRequest : SocketRequest
{
    public List<QuestAnim> quests { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        // Distinct uses the equality QuestAnim inherits, and its result overwrites quests, so
        // calling GetParam changes the property. quests must not be null.
        quests = quests.Distinct().ToList();
        param.Add("quests", Parser.ConvertListModel(quests));
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.QUEST_UPDATE_SHOW_ANIM;
    }
}
