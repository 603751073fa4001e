/// <summary>
/// Arena reward entry pairing a rank with a reward id, read-only outside.
/// </summary>
public class ArenaReward : BaseModel
{
	public long Rank { get; private set; }

	public long RewardId { get; private set; }
}
