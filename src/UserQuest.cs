/*
 * Stores a quest's overall status and a list of per-item progress. Each item records its quest
 * item id, progress count, status and animation flag, which start at zero, None or false.
 */
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// おつかい
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserQuestProcess : BaseModel
{
	public UserQuestProcess()
	{
		QuestItemId = 0;
		Progress = 0;
		Status = QuestStatus.None;
		IsShowAnim = false;
	}

	public long QuestItemId { get; set; }

	// 現在の進捗状況
	public int Progress { get; set; }

	// 進捗状況
	public QuestStatus Status { get; set; }

	// おつかいチケットゲットできる時処理フラグ
	public bool IsShowAnim { get; set; }
}

[FirstLetterLowercaseAttribute]
public class UserQuest : UserModel
{
	public UserQuest()
	{
		// The list starts empty rather than null.
		QuestItemsProgress = new List<UserQuestProcess>();
		QuestParentStatus = QuestStatus.None;
	}

	public long QuestId { get; set; }

	public List<UserQuestProcess> QuestItemsProgress { get; set; }

	// おつかいチケットゲットできるかのフラグ
	public QuestStatus QuestParentStatus { get; set; }
}
