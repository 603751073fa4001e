/*
 * Reads a mission-finish result: rewards, gold delta and a new raid stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdventureMissionEndRespone : ApiResponse
{
    public List<RecieveReward> RecieveRewards;
    public int Gold;
    public RaidStage newRaid;

    public override void ParseData(Dictionary<string, object> data)
    {        
        // Rewards come from PutData, not from the data argument that the other two fields read.
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
        Gold = Parser.GetInt(data, "goldDelta", 0);
        newRaid = Parser.GetModel<RaidStage>(data, "newRaid");
    }
}
