/*
 * Builds the RAID_REWARD request. It sends the stage id under the key "raidStageId" rather than
 * "stageId".
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidRewardRequest : SocketRequest
{
    public long raidStageId { get; set; }

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("raidStageId", raidStageId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.RAID_REWARD;
    }
}
