using System.Collections.Generic;

/// <summary>
/// Data được chuẩn bị sẵn từ trước khi chạy battle, của tất cả battle
/// </summary>
public class BattleResultData : BaseModel
{
	/// <summary>
	/// A public field, not a property, holding the battle's view model.
	/// </summary>
	public Core.MVVM.ViewModel Battle;

	/// <summary>
	/// Keeps the input that started the battle, so the mode data travels on to the result.
	/// </summary>
	public BattleInputData BattleInputData { get; set; }

	public LeaderHelper LeaderHelper { get; set; }

	public UserHero Leader { get; set; }

	public BattleType BattleType{ get; set; }

	public BattleResult BattleResult{ get; set; }

	public List<RecieveReward> Rewards{ get; set; }

	/// <summary>
	/// Đây là thông điệp trả về từ server
	/// </summary>
	public string FirstClearRewardName{ get; set; } 


	/// <summary>
	/// Dành cho gacha, chỉ dành những battle review
	/// </summary>
	public string ViewName { get; set; }

	/// <summary>
	/// Level View (Hard, Normal) hiển thị lại.
	/// </summary>
	public DifficultyType DifficultyType { get; set; }
}
