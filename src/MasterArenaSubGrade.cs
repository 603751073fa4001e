/// <summary>
/// Arena sub-grade record with a point range, reward ids, an icon, two down-grade values, and
/// RewardPackage, which looks up the Reward id's package on every read.
/// </summary>
public class MasterArenaSubGrade : MasterModel {
	public string Name { get; private set; }
	public string Description { get; private set; }
	public MasterRangeNumber Points { get; private set; }
	public long Reward { get; private set; }
    public long RewardRefacter { get; private set; }
    public long Icon { get; private set; }

	public long DownGradeRequire { get; private set; }
	public long DownGradeOption { get; private set; }

    public MasterRewardPackage RewardPackage {
        get {
            return DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(Reward);
        }
    }
}
