public class BattleCampaignResultData : BattleResultData
{
	/// <summary>
	/// Số heroes chết
	/// </summary>
	public int CountHeroDead{ get; set;}

	/// <summary>
	/// Kết quả thời gian chiến đấu
	/// </summary>
	public long Time{ get; set;}

	/// <summary>
	/// Lượng kinh nghiệm nhận được
	/// </summary>
	public long Exp{ get; set;}

	/// <summary>
	/// Số sao của warrior
	/// </summary>
	public int Star{ get; set; }

	/// <summary>
	/// Số vàng của người chơi
	/// </summary>
	public int Gold{ get; set; }

	/// <summary>
	/// Số quái đã giết
	/// </summary>
	public int NumMonsterDeath{ get; set; }

	/// <summary>
	/// Số Boss đã giết
	/// </summary>
	public int NumBossDeath{ get; set; }

	/// <summary>
	/// HeroHelper gọi friend có chiến đấu hay ko? false, là heroHelp
	/// </summary>
	public bool SummonFriendHelper { get; set; }

	/// <summary>
	/// Mission and chapter come back with the result, matching BattleCampaignInputData.
	/// </summary>
	public MasterMission MasterMission{ get; set; }

	public MasterChapter MasterChapter{ get; set; }
}
