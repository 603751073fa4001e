/*
 * Fills a fresh reward list with the entries parsed from PutData first, then with those
 * RewardService derives from UserMoneyDelta.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class QuestClaimAllRewardResponse : ApiResponse
{
    public List<RecieveReward> RecieveRewards;

    public override void ParseData(Dictionary<string, object> data)
    {
        RecieveRewards = new List<RecieveReward>();
        RecieveRewards.AddRange(Service<RewardService>.Instance.ParseRewardFromServer(PutData));
        RecieveRewards.AddRange(Service<RewardService>.Instance.ParseUserMoneyDelta(UserMoneyDelta));
    }
}
