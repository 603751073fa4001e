/*
 * Sends the CHEAT_CLEAN_ADVENTURE_MISSION sub-command for one master chapter at a given
 * difficulty, with both values in the parameter dictionary.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class CheatFinishChapterRequest : SocketRequest
{
    public long MasterChapterId { get; set; }

    public DifficultyType Difficulty { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("masterChapterId", MasterChapterId);
        // Difficulty is added as the enum value, with no conversion.
        param.Add("difficulty", Difficulty);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.CHEAT_CLEAN_ADVENTURE_MISSION;
    }
}
