/*
 * Takes the exchange rewards straight from RewardService parsing of PutData; the data argument is
 * not read.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class RaidExchangeResponse : ApiResponse
{
    public List<RecieveReward> RecieveRewards;

    public override void ParseData(Dictionary<string, object> data)
    {
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
    }
}
