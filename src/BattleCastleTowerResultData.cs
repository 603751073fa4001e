public class BattleCastleTowerResultData : BattleResultData
{
	/// <summary>
	/// Kết quả thời gian chiến đấu
	/// </summary>
	public long Time{ get; set;}

	/// <summary>
	/// Lượng kinh nghiệm nhận được
	/// </summary>
	public long Exp{ get; set;}

	/// <summary>
	/// Tower stage state and master stage come back with the result, as in
	/// BattleCastleTowerInputData.
	/// </summary>
	public UserTowerStage UserTowerStage{get; set;}

	public MasterCastleStage MasterCastleStage{ get; set;}

	/// <summary>
	/// HeroHelper gọi friend có chiến đấu hay ko? false, là heroHelp
	/// </summary>
	public bool SummonFriendHelper { get; set; }
}
