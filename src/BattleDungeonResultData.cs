public class BattleDungeonResultData : BattleResultData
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
	/// Trang thái dungeon sau battle
	/// </summary>
	public UserDungeon UserDungeon{ get; set; }

	/// <summary>
	/// Trang thái schedule
	/// </summary>
	public DungeonSchedule DungeonSchedule{ get; set; }

	/// <summary>
	/// Dungeon detail
	/// </summary>
	public MasterDungeonStage MasterDungeonStage{ get; set;}

	/// <summary>
	/// HeroHelper gọi friend có chiến đấu hay ko? false, là heroHelp
	/// </summary>
	public bool SummonFriendHelper { get; set; }

	public bool IsX2{ get; set;}

	public DungeonType DungeonType{ get; set;}

    /// <summary>
    /// With PreEventPoint 120 and TotalEventPoint 150, the difference is 30.
    /// </summary>
    public int PreEventPoint { get; set; }

    public int TotalEventPoint { get; set; }
}
