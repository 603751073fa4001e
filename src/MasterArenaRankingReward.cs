/// <summary>
/// Ranking reward record: a minimum point value, a rank range and a reward id that
/// MasterRewardPackage looks up afresh on each read, with no caching.
/// </summary>
public class MasterArenaRankingReward : MasterModel {
	public string Name { get; set; }
	public string Description { get; set; }

	public int MinPoint { get; set; }
	public MasterRangeNumber Rank { get; set; }
	public long Reward { get; set; }

	public MasterRewardPackage MasterRewardPackage {
		get {
			return DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(Reward);
		}
	}
}
