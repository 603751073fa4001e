using JsonFx.Json;

/// <summary>
/// チュートリアルの経過情報
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserTutorial : UserModel
{
	public UserTutorial()
	{
	}

	/// <summary>
	/// チュートリアルID
	/// </summary>
	public TutorialDefine TutorialDefine { get; set; }

	/// <summary>
	/// ステータス
	/// </summary>
	public string Status { get; set; }
}
