using JsonFx.Json;

/// <summary>
/// レイドクリア情報
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserRaidStageData : UserModel
{
	/// <summary>
	/// Clear data for one raid stage; MoreTurn holds the extra draw count.
	/// </summary>
	public UserRaidStageData()
	{
	}

	/// <summary>
	/// ステージID
	/// </summary>
	public long StageId { get; set; }

	/// <summary>
	/// 追加抽選回数
	/// </summary>
	public int MoreTurn { get; set; }

}
