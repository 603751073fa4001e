/*
 * Starts an adventure mission, sending the chapter and mission ids, the difficulty and the chosen
 * supporter taken from LeaderDataRequest.
 */
using com.lanbeto.aya2.flatbuffers.api;
using System.Collections.Generic;

public class AdventureMissionStartRequest : SocketRequest
{
    /// <summary>
    /// Created when the request is built, so GetParam can read UserId, SummonFriendType and
    /// BattleType when the caller has only filled in these fields.
    /// </summary>
    public LeaderDataRequest LeaderDataRequest = new LeaderDataRequest();

    public long UserChapterId { get; set; }

    public long MasterChapterId { get; set; }

    public long MasterMissionId { get; set; }

    public DifficultyType Difficulty { get; set; }

    public override Dictionary<string, object> GetParam()
    {        
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userChapterId", UserChapterId);
        param.Add("masterChapterId", MasterChapterId);
        param.Add("masterMissionId", MasterMissionId);
        param.Add("difficulty", Difficulty);
        // The supporter's fields go out under the keys supporterId, group and battleType.
        param.Add("supporterId", LeaderDataRequest.UserId);
        param.Add("group", LeaderDataRequest.SummonFriendType);
        param.Add("battleType", LeaderDataRequest.BattleType);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ADVENTURE_MISSION_START;
    }
}
