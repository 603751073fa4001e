public class BattleCastleRushResultData : BattleResultData
{
	/// <summary>
	/// Số dame gây ra
	/// </summary>
	public long Damage{ get; set; }

	/// <summary>
	/// Kết quả thời gian chiến đấu
	/// </summary>
	public long Time{ get; set;}

    /// <summary>
    /// Only a start time comes back, whereas the input carries both StartBattleTime and
    /// EndBattleTime.
    /// </summary>
    public long StartTime{ get; set; }

	/// <summary>
	/// HeroHelper gọi friend có chiến đấu hay ko? false, là heroHelp
	/// </summary>
	public bool SummonFriendHelper { get; set; }

	public CastleRushDifficulty CastleRushDifficulty{ get; set; }

	public int BossLevel { get; set; }
}
