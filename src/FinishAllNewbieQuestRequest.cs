/*
 * Sends the finish-all-newbie-quest guild command with an empty parameter dictionary. No guild id
 * or user id is attached.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class FinishAllNewbieQuestRequest : GuildRequest
{
    public FinishAllNewbieQuestRequest() { }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> dataDict = new Dictionary<string, object>();
        return dataDict;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.GUILD_FINISH_ALL_NEWBIE_QUEST;
    }
}
