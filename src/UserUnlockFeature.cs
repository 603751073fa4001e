using JsonFx.Json;

/// <summary>
/// 開放可能機能
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserUnlockFeature : UserModel
{
	/// <summary>
	/// Unlock state per feature, along with whether its conversation and its guide were shown.
	/// </summary>
	public UserUnlockFeature()
	{
	}

	/// <summary>
	/// ID
	/// </summary>
	public UnlockFeatureType UnlockFeature { get; set; }

	/// <summary>
	/// 開放したかどうか
	/// </summary>
	public bool IsUnlock { get; set; }

	/// <summary>
	/// 会話を表示したかどうか
	/// </summary>
	public bool IsShowConversation { get; set; }

	/// <summary>
	/// 導線表示したかどうか
	/// </summary>
	public bool IsShowFeatureGuideConversation { get; set; }
}
