/*
 * A named reward bundle with a reward list, a ClaimAll flag, an expiry setting and an icon id;
 * name, description and ClaimAll are read-only outside the class.
 */
using System.Collections.Generic;

public class MasterRewardPackage : MasterModel
{
    public string Name { get; private set; }
    public string Description { get; private set; }
    public bool ClaimAll { get; private set; }
    public List<MasterReward> Rewards { get; set; }
    public MasterRewardExpire RewardExpire { get; set; }

    public long Icon { get; set; }
}
