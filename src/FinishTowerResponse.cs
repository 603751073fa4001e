/*
 * Fills RecieveRewards by handing the inherited PutData, not the data argument, to RewardService.
 */
using System.Collections.Generic;

public class FinishTowerResponse : ApiResponse {
    public List<RecieveReward> RecieveRewards;

    public override void ParseData(Dictionary<string, object> data) {
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
    }
}
