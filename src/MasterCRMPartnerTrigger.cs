/// <summary>
/// Partner trigger record whose MasterReward looks up the Reward id's package on first read and
/// keeps it; a null result is looked up again on the next read, and ResetCache drops the kept
/// value.
/// </summary>
public class MasterCRMPartnerTrigger : MasterModel {
	private MasterRewardPackage _masterReward;

	public string Name { get; private set; }
	public string Description { get; private set; }
	public string TriggerId { get; private set; }
	public long Reward { get; private set; }

	public override void ResetCache () {
		_masterReward = null;
	}

	public MasterRewardPackage MasterReward {
		get {
			if (_masterReward == null) {
				_masterReward = DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(Reward);
			}
			return _masterReward;
		}
	}
}
