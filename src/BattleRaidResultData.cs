public class BattleRaidResultData : BattleResultData
{
	/// <summary>
	/// Kết quả thời gian chiến đấu
	/// </summary>
	public long Time{ get; set;}

	/// <summary>
	/// Số dame gây ra
	/// </summary>
	public long Damage{ get; set; }

	/// <summary>
	/// Tổng số dame gây ra
	/// </summary>
	public long TotalDamage{ get; set; }

	/// <summary>
	/// Trạng thái boss
	/// </summary>
	public RaidStage UserRaidStage{ get; set; }
}
