/*
 * Raid settings: an empty-story id, reward package and exchange id lists, reward ranges, drop
 * counts and three typed drop-rate tables; only EmptyStory can be set from outside.
 */
using System.Collections.Generic;

public class MasterSettingRaid : MasterModel
{
    public long EmptyStory { get; set; }
    public List<long> RewardPackages { get; private set; }
    public List<long> Exchanges { get; private set; }
    public List<MasterRaidRewardRange> RewardRanges { get; private set; }
    public List<MasterRaidDropNumber> DropNumbers { get; private set; }
    public List<MasterRaidDropRate> DropRatesType1 { get; private set; }
    public List<MasterRaidDropRate> DropRatesType2 { get; private set; }
    public List<MasterRaidDropRate> DropRatesType3 { get; private set; }
}
