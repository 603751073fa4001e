/*
 * Reads the "rewardType" value from the reply and converts it to RaidRewardType.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidRewardResponse : ApiResponse
{
    public RaidRewardType rewardType { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        rewardType = Parser.GetEnum<RaidRewardType>(data, "rewardType");
    }
}
