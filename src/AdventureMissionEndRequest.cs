/*
 * Reports a finished adventure mission under ADVENTURE_MISSION_FINISH, sending the chapter and
 * mission ids, counts of normal and boss monsters, whether a friend helper was summoned, the
 * difficulty and the star count.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class AdventureMissionEndRequest : SocketRequest
{
    public long UserChapterId { get; set; }

    public long MasterChapterId { get; set; }

    public long MasterMissionId { get; set; }

    public long NumNormalMonster { get; set; }

    public long NumBossMonster { get; set; }

    public bool SummonFriendHelper { get; set; }

    public DifficultyType Difficulty { get; set; }

    public int Star { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();        
        // Dictionary.Add throws on a repeated key, so each key may appear only once in this list.
        param.Add("userChapterId", UserChapterId);
        param.Add("masterChapterId", MasterChapterId);
        param.Add("masterMissionId", MasterMissionId);
        param.Add("numNormalMonster", NumNormalMonster);
        param.Add("numBossMonster", NumBossMonster);
        param.Add("summonFriendHelper", SummonFriendHelper);
        // Difficulty is added as the DifficultyType value itself, with no conversion here.
        param.Add("difficulty", Difficulty);
        param.Add("star", Star);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_MISSION_FINISH;
    }
}
