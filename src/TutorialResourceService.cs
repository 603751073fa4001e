/*
 * Collects the master resource ids the tutorial needs so they can be downloaded. GetListId gathers
 * ids from the tutorial battle stages, the resource settings and the character-intro loading
 * screens. It then adds ids from tutorial stories, which arrive through callbacks. The story part
 * walks a queue one story at a time and appends each story's ids to a shared list. The result
 * reaches the caller only after every story has reported. GetDownloadList turns the final ids into
 * resources and adds their direct dependencies.
 */
using System.Collections.Generic;
using System.Linq;

public class TutorialResourceService : Service<TutorialResourceService>
{
	/// <summary>
	/// Resolves each id from GetListId to its master resource, skipping unknown ids, and adds the
	/// direct dependencies of each resource. Dependencies of dependencies are not followed. Keying
	/// the dictionary by id removes duplicates before the list reaches onSuccess.
	/// </summary>
	public void GetDownloadList(System.Action<List<MasterResource>> onSuccess)
	{
		Dictionary<long, MasterResource> dictResource = new Dictionary<long, MasterResource>();
		GetListId(listId =>
		{
			foreach(var id in listId)
			{
                var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(id);
				if(resource != null)
				{
					dictResource[id] = resource;
					if (resource.DependencyList.Count > 0)
					{
						foreach(var item in resource.DependencyList)
						{
                            resource = DataService<long, MasterData>.Instance.Get<MasterResource>(item.Id);
							if (resource != null)
								dictResource[resource.Id] = resource;
						}
					}
				}
			}
			onSuccess(dictResource.Values.ToList());
		});
	}

	public void GetListId(System.Action<List<long>> onSuccess)
	{
		List<long> list = new List<long>();

		list.AddRange(FromTutorialStage(Service<TutorialService>.Instance.GetTutorialStage1()));
		list.AddRange(FromTutorialStage(Service<TutorialService>.Instance.GetTutorialStage2()));
		
		list.AddRange(FromSetting());
		list.AddRange (FromLoadingInfo());
		// Story ids arrive through a callback, so onSuccess runs only after they are in, following
		// the synchronous sources above.
		FromSettingTutorial (listId => {
			list.AddRange(listId);
			// Duplicates and non-positive ids are dropped here. For example, [5, 0, 5, 7] becomes
			// [5, 7].
			list = list.Distinct().Where(x => x>0).ToList();
			onSuccess(list);
		});
	}

	/// <summary>
	/// Maps each key to a system voice id with AudioManagerExtension.GetSystemVoice, keeping the
	/// input order and count.
	/// </summary>
	public static List<long> FromListSystemVoice(List<string> listKey) {
		List<long> result = new List<long> ();
		foreach (var item in listKey) {
			result.Add (AudioManagerExtension.GetSystemVoice (item));
		}
		return result;
	}

	/// <summary>
	/// Gathers the direct dependency ids of the given resources without duplicates. Unlike
	/// GetListId, it keeps zero and negative ids.
	/// </summary>
	public List<long> GetListDependencyId(List<MasterResource> listResource)
	{
		List<long> list = new List<long>();
		foreach(var resource in listResource)
		{
			if (resource.DependencyList.Count > 0)
			{
				foreach(var item in resource.DependencyList)
				{
					list.Add (item.Id);
				}
			}
		}
		return list.Distinct().ToList();
	}

	List<long> FromTutorialStage(MasterTutorialStage tutorialStage)
	{
		List<long> result = new List<long>();
        // Common effect and animation ids are merged into one list. That list is passed as the
        // effect list, next to the common sound and skeleton lists.
        List<long> AllEffectCommonInBattle = new List<long>();
        AllEffectCommonInBattle.AddRange(BattleManager.Instance.AllEffectCommonInBattle);
        AllEffectCommonInBattle.AddRange(BattleManager.Instance.AllAnimationCommonInBattle);
        List<long> AllSoundCommonInBattle = new List<long>();
        AllSoundCommonInBattle.AddRange(BattleManager.Instance.AllSoundCommonInBattle);
        List<long> AllSkeCommonInBattle = new List<long>();
        AllSkeCommonInBattle.AddRange(BattleManager.Instance.AllSkeCommonInBattle);
        result.AddRange(VerifyResourceManager.Instance.GetAllResourceOfHeroesInTutorial(tutorialStage, AllSoundCommonInBattle, AllEffectCommonInBattle, AllSkeCommonInBattle));
		return result;
	}

	List<long> FromSetting()
	{
		List<long> result = new List<long>();
		MasterSettingResource resourceConfig = Service<MasterSettingService>.Instance.GetResourceConfig ();
		result.Add (resourceConfig.GetImage("Gold"));
		result.Add (resourceConfig.GetImage("Ruby"));
		result.Add (resourceConfig.GetImage("SummonTicket"));
		result.Add (resourceConfig.GetImage("Topaz"));
		result.Add (resourceConfig.GetImage("Commander"));
		result.Add (resourceConfig.GetBundle("Story1Char"));
		result.Add (resourceConfig.GetBundle("Story2Char"));
		result.Add (resourceConfig.GetBundle("StoryBattle"));
		// Sounds and the four layer lists may be null; those are skipped.
		if (resourceConfig.Sounds != null) {
			foreach (var item in resourceConfig.Sounds) {
				result.Add(item.Sound);
			}
		}

		AddRange (result, resourceConfig.ListBackground);
		AddRange (result, resourceConfig.ListMidground);
		AddRange (result, resourceConfig.ListGround);
		AddRange (result, resourceConfig.ListFrontground);
		return result;
	}

	/// <summary>
	/// Appends list2 to list1 only when list2 is non-null and non-empty.
	/// </summary>
	void AddRange(List<long> list1, List<long> list2) {
		if (list2 != null && list2.Count > 0) {
			list1.AddRange (list2);
		}
	}

	void FromStory(MasterStory story, System.Action<List<long>> onSuccess)
	{
		// A null story still completes the callback, with an empty list, so the story queue keeps
		// moving.
		if (story == null) {
			onSuccess (new List<long> ());
			return;
		}
		story.GetListScene(listScene => {
			List<long> result = new List<long>();
			foreach(var item in listScene)
			{
				result.Add(item.Background);
				result.Add(item.CharacterStoryVoice);
				result.Add(item.Music);
				if (item.MasterCharacter1 != null) {
					result.Add(item.MasterCharacter1.Image);
				}
				if (item.MasterCharacter2 != null) {
					result.Add (item.MasterCharacter2.Image);
				}
				result.Add(item.CoverImage);
				result.Add(item.FadeInSE);
				result.Add(item.FadeOutSE);
                var emoji = DataService<long, MasterData>.Instance.Get<MasterStoryEmoji>(item.Character1Emoji);
				// An emoji bundle is added only when the emoji record exists and has a non-zero
				// bundle id.
				if (emoji != null && emoji.EmojiAssetBundle != 0) {
					result.Add (emoji.EmojiAssetBundle);
				}
                emoji = DataService<long, MasterData>.Instance.Get<MasterStoryEmoji>(item.Character2Emoji);
				if (emoji != null && emoji.EmojiAssetBundle != 0) {
					result.Add (emoji.EmojiAssetBundle);
				}
			}
			// The TypeMessage music is added once per story, after all of its scenes.
			result.Add(Service<MasterSettingService>.Instance.GetMusicByType("TypeMessage"));
			onSuccess(result);
		});
	}

	void FromOnlyVoiceStory(MasterStory story, System.Action<List<long>> onSuccess)
	{
		if (story == null) {
			onSuccess (new List<long> ());
			return;
		}
		// Keeps only each scene's character voice id.
		story.GetListScene(listScene => {
			List<long> result = new List<long>();
			foreach(var item in listScene)
			{
				result.Add(item.CharacterStoryVoice);
			}
			onSuccess(result);
		});
	}

	void FromListStoryId(List<long> listStoryId, System.Action<List<long>> onSuccess, bool onlyVoice)
	{
		Queue<long> queueIdStory = new Queue<long> ();
		List<long> result = new List<long> ();
		foreach (var id in listStoryId) {
			queueIdStory.Enqueue (id);
		}
		FromQueueStoryId (queueIdStory, result, onSuccess, onlyVoice);
	}

	/// <summary>
	/// Processes stories one at a time. Each callback appends its ids to the shared finalListId and
	/// recurses for the next queued id, so onSuccess fires once, when the queue is empty. Example:
	/// ids [3, 8] add story 3's ids, then story 8's, then report. An empty queue reports an empty
	/// list at once.
	/// </summary>
	void FromQueueStoryId(Queue<long> queueStoryId, List<long> finalListId, System.Action<List<long>> onSuccess, bool onlyVoice) {
		if (queueStoryId.Count > 0) {
			MasterStory story = Service<StoryService>.Instance.GetMasterById (queueStoryId.Dequeue ());
			if (onlyVoice) {
				FromOnlyVoiceStory (story, listId => {
					finalListId.AddRange(listId);
					FromQueueStoryId(queueStoryId, finalListId, onSuccess, true);
				});
			} else {
				FromStory (story, listId => {
					finalListId.AddRange(listId);
					FromQueueStoryId(queueStoryId, finalListId, onSuccess, false);
				});
			}

		} else {
			onSuccess (finalListId);
		}
	}

	void FromSettingTutorial(System.Action<List<long>> onSuccess)
	{
		List<long> finalList = new List<long> ();
		MasterSettingTutorial sTutorial = Service<TutorialService>.Instance.GetSetting();
		// Cut scene ids are used as they are. The stories listed next are collected with all of
		// their assets.
		finalList.AddRange (sTutorial.CutScenes);
		List<long> storyOutSideBattle = new List<long> ();
		storyOutSideBattle.AddRange(sTutorial.StoriesBeforeFirstBattle);
		storyOutSideBattle.Add (sTutorial.StoryStartBattle);
		storyOutSideBattle.Add (sTutorial.StoryUseSkill);
		storyOutSideBattle.Add (sTutorial.StoryBeforeNickname);
		storyOutSideBattle.AddRange (sTutorial.StoriesBeforeSecondBattle);
		storyOutSideBattle.Add (sTutorial.StorySecondBattle1);
		storyOutSideBattle.Add (sTutorial.StorySecondBattle2);
		storyOutSideBattle.Add (sTutorial.StorySecondBattle3);
		storyOutSideBattle.AddRange (sTutorial.StoriesAfterSecondBattle);

		// The nested callbacks run the two story passes in order. The gacha, deck, adventure and
		// first-mission stories contribute only their voice ids.
		FromListStoryId (storyOutSideBattle, listId => {
			finalList.AddRange(listId);
			List<long> storiesInFirstMission = new List<long> () {
				Service<TutorialService>.Instance.GetStoryByKey("BeginGachaTutorialStory"),
				Service<TutorialService>.Instance.GetStoryByKey("GachaScreenStory"),
				Service<TutorialService>.Instance.GetStoryByKey("BeginEditDeckTutorialStory"),
				Service<TutorialService>.Instance.GetStoryByKey("EditDeckScreenTutorialStory"),
				Service<TutorialService>.Instance.GetStoryByKey("BeginAdventureTutorialStory"),
				Service<TutorialService>.Instance.GetStoryByKey("AdventureTutorialStory"),
				Service<TutorialService>.Instance.GetStoryByKey("AdventureSummonStory")
			};
			storiesInFirstMission.AddRange(StoryFromFirstMission());
			FromListStoryId (storiesInFirstMission, listVoiceId => {
				finalList.AddRange(listVoiceId);
				onSuccess(finalList);
			}, true);
		}, false);
	}


	List<long> StoryFromFirstMission()
	{
		List<long> result = new List<long>();
		// With no first chapter nothing is added. Without a first mission, only the chapter's
		// opening conversation is added.
		MasterChapter chapter = Service<UserChapterService>.Instance.GetFirstChapter();
		if(chapter != null)
		{
			result.Add(chapter.OpeningConversation);
			MissionItem mission = chapter.Missions.FirstOrDefault();
			if(mission != null)
			{
				result.Add(mission.Master.OpeningConversation);
				result.Add(mission.Master.ClosingConversation);
			}
		}
		return result;
	}

	List<long> FromLoadingInfo() {
		List<long> result = new List<long>();
		// Only loading entries of type CharIntro contribute, each with its character image id.
		var list = DataService<long, MasterData>.Instance.GetAll<MasterLoadingInfo>().Where(item => {
			return item.Type == LoadingBattleType.CharIntro;
		});
		foreach (var item in list) {
			result.Add (item.CharImg);
		}
		return result;
	}




}
