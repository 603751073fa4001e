/*
 * Parses the finish rewards from the inherited PutData via RewardService. It also reads a
 * RaidStage model from the data argument under "newRaid".
 */
using System.Collections.Generic;
using UnityDebug = UnityEngine.Debug;
using com.lanbeto.aya2.flatbuffers.api;

public class FinishDungeonResponse : ApiResponse
{
    public List<RecieveReward> RecieveRewards;
    public RaidStage newRaid;

    public FinishDungeonResponse() { }

    public override void ParseData(Dictionary<string, object> data)
    {
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
        newRaid = Parser.GetModel<RaidStage>(data, "newRaid");
    }
}
