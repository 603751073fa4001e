public class BattleArenaResultData : BattleResultData
{
	/// <summary>
	/// Score is kept apart from both bonuses, and both arena sides follow.
	/// </summary>
	public int Score{ get; set; }

	/// <summary>
	/// Điểm thưởng chiến thắng rank và win streak
	/// </summary>
	public int BonusScore{ get; set; }

	/// <summary>
	/// Thưởng danh dự chiến thắng
	/// </summary>
	public int BonusHonor{ get; set; }

	public UserPlayerArena PlayerArena1{ get; set; }

	public UserPlayerArena PlayerArena2{ get; set; }
}
