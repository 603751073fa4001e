/*
 * Keeps the player's state for each story of an unlock-story master. Entries are built either all
 * at once from the master or one at a time when a story is first requested. They are matched by
 * their combined id key.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;

[FirstLetterLowercaseAttribute]
public class UserUnlockStory : UserMasterModel
{
	public UserUnlockStory()
	{
	}

	public List<UserStoryEmbedded> StoryList { get; private set; }
	
	private MasterUnlockStory _master;

	public override void ResetCache()
	{
		base.ResetCache();

		_master = null;
	}

	/// <summary>
	/// マスターデータ
	/// </summary>
	public MasterUnlockStory Master
	{
		get
		{
			if (_master == null)
			{
				_master = DataService<long, MasterData>.Instance.Get<MasterUnlockStory>(this.MasterId);
			}

			return _master;
		}
	}

	public UserStoryEmbedded GetStoryEmbedded(StoryEmbedded storyEmbedded)
	{
		if (this.StoryList == null)
		{
			this.StoryList = new List<UserStoryEmbedded>();
		}

		// If several entries share a key, the first one is returned.
		var result = this.StoryList.FirstOrDefault(x => x.PrimaryKey.Equals(storyEmbedded.PrimaryKey));

		if (result == null)
		{
			result = new UserStoryEmbedded(storyEmbedded);
			this.StoryList.Add(result);
			// Each new entry also passes this model to TempData's PutFakeModel.
			Service<TempData>.Instance.PutFakeModel(this, null);
		}

		return result;
	}

	public void CreateStoryList()
	{
		// Replaces any existing list, so earlier unlocked and viewed flags are lost.
		this.StoryList = new List<UserStoryEmbedded>();
		foreach (var s in Master.StoryList)
		{
			var ues = new UserStoryEmbedded(s);
			this.StoryList.Add(ues);
		}
	}
}
