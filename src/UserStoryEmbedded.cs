/*
 * Records whether one embedded story is unlocked and viewed, keyed by its story, condition and
 * mission ids.
 */
using JsonFx.Json;

[FirstLetterLowercaseAttribute]
public class UserStoryEmbedded : BaseModel
{
	public UserStoryEmbedded()
	{
	}

	public UserStoryEmbedded(StoryEmbedded story)
	{
		StoryId = story.StoryId;
		ConditionId = story.ConditionId;
		MissionId = story.MissionId;

		IsUnlocked = false;
		IsViewed = false;
	}

	public long StoryId { get; set; }
	public long ConditionId { get; set; }
	public long MissionId { get; set; }

	public bool IsUnlocked { get; set; }
	public bool IsViewed { get; set; }

	public string PrimaryKey
	{
		get
		{
			// For ids 12, 3 and 0 the key is "12_3_0".
			return StoryId + "_" + ConditionId + "_" + MissionId;
		}
	}
}
