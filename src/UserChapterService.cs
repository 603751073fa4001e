/*
 * Tracks a player's adventure progress. It joins read-only master data (worlds, chapters,
 * missions, waves) with saved per-chapter user records to say which chapters and missions are
 * open, in progress or cleared on each difficulty. OnInit builds one Id-0 placeholder per master
 * chapter, and GetListUserChapter appends a placeholder for any chapter that has no saved record,
 * so most chapter checks see an entry for every master chapter. The public progress properties are
 * shared state: GetWorldAndChapterIsPlaying, GetNextChapter and GetPreviousChapter write them,
 * while CheckMissionIsOpenWithDifficultMode and GetPreviousChapterAndMission read WorldId, so
 * WorldId should be set before those calls. A chapter's mission ids may be stored ascending or
 * descending; CheckChapterIsLeftToRight detects which, and the first/last mission helpers rely on
 * it. SaveMissionComplete is the only caller of InsertOrUpdate, which saves through the data
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;

public class UserChapterService : Service<UserChapterService>
{

	#region Progress Value

	/// <summary>
	/// ChapterId, WorldId and DifficultyType together form the current selection;
	/// GetWorldAndChapterIsPlaying fills them from progress, and GetNextChapter/GetPreviousChapter
	/// move ChapterId within the chapters of WorldId.
	/// </summary>
	public long ChapterId{ get; set; }
	public long WorldId{ get; set; }
	public long MissionId{ get; set; }
	/// <summary>
	/// When true, GetWorldAndChapterIsPlaying returns without touching the selection, so a replayed
	/// mission keeps the chapter and difficulty already set.
	/// </summary>
	public bool IsPlayMissionAgain{ get; set; }
	public DifficultyType DifficultyType{ get; set; }
	/// <summary>
	/// Is Current Mission is play again and has current position
	/// </summary>
	public bool HasCurrentPosition{ get; set; }

	/// <summary>
	/// Current Location
	/// </summary>
	public CurrentLocation CurrentLocation{ get; set; }

	#endregion

	/// <summary>
	/// Holds one placeholder per master chapter, with Id 0 and no saved record behind it.
	/// GetListUserChapter appends these, and SaveMissionComplete treats an Id of 0 as a chapter
	/// that has nothing saved yet.
	/// </summary>
	private readonly List<UserChapter> userChapterEmpty = new List<UserChapter>();

	/// <summary>
	/// Must run before any lookup that goes through GetListUserChapter, because placeholders exist
	/// only for the master chapters loaded at this point.
	/// </summary>
	protected sealed override void OnInit()
	{
		var masterChapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		foreach (var masterChapter in masterChapters)
		{
			var userChapter = new UserChapter();
			userChapter.Id = 0;
			userChapter.MasterChapterId = masterChapter.Id;
			userChapterEmpty.Add(userChapter);
		}
	}

	/// <summary>
	/// Decides in a fixed order: a zero LastResetTime gives true, then the chapter setting flag,
	/// and only after that a comparison of mission ids.
	/// </summary>
	public bool IsShowFirstClearReward(long missionId)
	{
		//新規ユーザだったら
		//First Clear Reward 扱いをしない
		if (Service<UserInfoService>.Instance.UserInfo.LastResetTime == 0)
		{
			return true;
		}

		//Master Setting
		var settingChapter = DataService<long, MasterData>.Instance.GetOne<MasterSettingChapter>();
		if (settingChapter != null)
		{
			if (settingChapter.FirstClearReward == true)
			{
				return true;
			}
		}

		//ミッションクリアIDの比較
		//上位のミッションであれば、FirstClear報酬扱いしない
		if (missionId <= Service<UserInfoService>.Instance.UserInfo.LastMissionId)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Reads only saved records, not placeholders, so a chapter that was never saved yields 0, the
	/// same value a placeholder Id would have.
	/// </summary>
	public long GetCurrentUserChapterId(long currentChapterId)
	{
		var userChapters = DataService<long, UserData>.Instance.GetAll<UserChapter>();
		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == currentChapterId)
			{
				return userChapter.Id;
			}
		}
		return 0;
	}

	/// <summary>
	/// Moves ChapterId to the next entry in the current world's chapter list, wrapping to the
	/// first, and stores the result back. For chapters [5,6,7], 7 becomes 5. If ChapterId is not in
	/// the world, the value stays unchanged.
	/// </summary>
	public long GetNextChapter()
	{
		var result = ChapterId;
		var masterWorld = DataService<long, MasterData>.Instance.Get<MasterWorld>(WorldId);
		for (var i = 0; i < masterWorld.Chapters.Count; i++)
		{
			var chapterItem = masterWorld.Chapters[i];
			if (ChapterId == chapterItem.ChapterId)
			{
				if (i < masterWorld.Chapters.Count - 1)
				{
					result = masterWorld.Chapters[i + 1].ChapterId;
				}
				else
				{
					result = masterWorld.Chapters[0].ChapterId;
				}
			}
		}
		ChapterId = result;
		return result;
	}

	/// <summary>
	/// Mirror of GetNextChapter: for chapters [5,6,7], 5 wraps to 7 and 6 becomes 5; the result is
	/// written back to ChapterId.
	/// </summary>
	public long GetPreviousChapter()
	{
		var result = ChapterId;
		var masterWorld = DataService<long, MasterData>.Instance.Get<MasterWorld>(WorldId);
		for (var i = 0; i < masterWorld.Chapters.Count; i++)
		{
			var chapterItem = masterWorld.Chapters[i];
			if (ChapterId == chapterItem.ChapterId)
			{
				if (i > 0)
				{
					result = masterWorld.Chapters[i - 1].ChapterId;
				}
				else
				{
					result = masterWorld.Chapters[masterWorld.Chapters.Count - 1].ChapterId;
				}
			}
		}
		ChapterId = result;
		return result;
	}

	/// <summary>
	/// Counts only the world's chapters whose Missions list is non-empty, so chapters without
	/// missions do not add to the total.
	/// </summary>
	public int GetTotalChapter(long worldId = 1)
	{
		var masterWorld = DataService<long, MasterData>.Instance.Get<MasterWorld>(worldId);
		var totalChapter = 0;
		foreach (var masterChapter in masterWorld.Chapters)
		{
			var chapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(masterChapter.ChapterId);
			if (chapter.Missions.Count > 0)
			{
				totalChapter++;
			}
		}
		return totalChapter;
	}

	public bool CheckChapterIsLeftToRight(long chapterId, DifficultyType difficultyType)
	{
		var chapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterId);
		return CheckChapterIsLeftToRight(chapter, difficultyType);
	}

	/// <summary>
	/// True when the mission ids for the difficulty never decrease from one entry to the next:
	/// [1,2,3] and an empty list give true, [3,2,1] gives false. The i &lt; Count - 1 guard stops
	/// the last index from reading past the end.
	/// </summary>
	public bool CheckChapterIsLeftToRight(MasterChapter chapter, DifficultyType difficultyType)
	{
		var missions = GetMissionsByDifficulty(chapter, difficultyType);
		for (var i = 0; i < missions.Count; i++)
		{
			if (i < missions.Count - 1 && missions[i] > missions[i + 1])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Scans chapters from the end for the first one with Hard missions, then Normal, then Easy, so
	/// a Hard mission in any chapter outranks every Normal and Easy mission. Only the first pair of
	/// the chosen list sets its direction, so both [12,11,10] and [10,11,12] return 12. Returns 0
	/// when no chapter has missions.
	/// </summary>
	public long GetLastMission()
	{
		var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		for (var i = chapters.Count - 1; i >= 0; i--)
		{
			var chapter = chapters[i];
			if (chapter.MissionsHard.Count > 0)
			{
				if (chapter.MissionsHard.Count > 1 && chapter.MissionsHard[0] > chapter.MissionsHard[1])
				{
					return chapter.MissionsHard[0];
				}
				return chapter.MissionsHard[chapter.MissionsHard.Count - 1];
			}
		}
		for (var i = chapters.Count - 1; i >= 0; i--)
		{
			var chapter = chapters[i];
			if (chapter.MissionsNormal.Count > 0)
			{
				if (chapter.MissionsNormal.Count > 1 && chapter.MissionsNormal[0] > chapter.MissionsNormal[1])
				{
					return chapter.MissionsNormal[0];
				}
				return chapter.MissionsNormal[chapter.MissionsNormal.Count - 1];
			}
		}
		for (var i = chapters.Count - 1; i >= 0; i--)
		{
			var chapter = chapters[i];
			if (chapter.MissionsEasy.Count > 0)
			{
				if (chapter.MissionsEasy.Count > 1 && chapter.MissionsEasy[0] > chapter.MissionsEasy[1])
				{
					return chapter.MissionsEasy[0];
				}
				return chapter.MissionsEasy[chapter.MissionsEasy.Count - 1];
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the master wave referenced by the mission's last Waves entry; the mission must exist
	/// and have at least one wave, or the index lookup throws.
	/// </summary>
	public MasterWave GetFinalMasterWaveOfMission(long missionId)
	{
		var masterMission = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
		var lastWaveIndex = masterMission.Waves.Count - 1;
		var finalMasterWaveId = masterMission.Waves[lastWaveIndex].WaveId;
		var finalMasterWave = DataService<long, MasterData>.Instance.Get<MasterWave>(finalMasterWaveId);

		return finalMasterWave;
	}

	/// <summary>
	/// Records a clear. An existing entry for the mission keeps the higher star count; otherwise a
	/// new entry is added. In both cases onComplete receives result 0 from inside the save
	/// callback.
	/// </summary>
	public void SaveMissionComplete(long chapterId, long missionIdComplete, int star, DifficultyType difficulty, Action<BusinessResult> onComplete)
	{
		var businessResult = new BusinessResult();
		// GetListUserChapter never returns null for a master chapter that existed at OnInit, so
		// this branch runs for an Id-0 placeholder or a chapter id missing from that list.
		var userChapter = GetListUserChapter().Where(x => x.MasterChapterId == chapterId).FirstOrDefault();
		if (userChapter == null || userChapter.Id == 0)
		{
			userChapter = new UserChapter();
			// A fresh record with Id -1 is built here so the shared placeholder, which later
			// lookups keep reusing, is never modified.
			userChapter.Id = -1;
			userChapter.MasterChapterId = chapterId;
		}
		else
		{
			// Entries are matched by mission id alone, so an entry saved under another difficulty
			// with the same id is the one that gets updated.
			for (var j = 0; j < userChapter.MissionComplete.Count; j++)
			{
				var missionItemComplete = userChapter.MissionComplete[j];
				if (missionItemComplete.MissionId == missionIdComplete)
				{
					var star1 = missionItemComplete.Star;
					// Stars only rise: a stored 2 with a new 3 becomes 3, while a new 1 keeps the
					// stored 2.
					if (star1 < star)
					{
						missionItemComplete.Star = star;
					}
					InsertOrUpdate(userChapter, () => {
						businessResult.result = 0;
						if (onComplete != null)
						{
							onComplete(businessResult);
						}
					}, true);
					// Returning here avoids adding a second entry for the mission, which keeps one
					// entry per mission so that CheckChapterIsClear can compare counts.
					return;
				}
			}
		}
				
		// Reached for a first clear of this mission, including when userChapter is a new record
		// created above in place of a placeholder from GetListUserChapter.
		var missionItemComplete1 = new MissionItemComplete();
		missionItemComplete1.MissionId = missionIdComplete;
		missionItemComplete1.Star = star;
		missionItemComplete1.Difficulty = difficulty;
		userChapter.MissionComplete.Add(missionItemComplete1);
		InsertOrUpdate(userChapter, () => {
			businessResult.result = 0;
			if (onComplete != null)
			{
				onComplete(businessResult);
			}
			// The analytics event fires only on a first clear and after onComplete, so a star
			// upgrade does not log it.
			GoogleAnalyticHelper.Instance.LogEvent("PROGRESSION", "Adventure Mission Clear",
				GADefine.Labels.FormatAdvantureMissionClear(difficulty.ToString(), 1, chapterId, missionIdComplete), 0);
		}, true);
	}

	/// <summary>
	/// A mission id of 0 means no mission and counts as clear. Otherwise a saved record for the
	/// chapter must hold an entry matching both the mission id and the difficulty.
	/// </summary>
	public bool CheckMissionClear(long chapterId, long missionId, DifficultyType difficulty)
	{
		if (missionId == 0)
		{
			return true;
		}

		var userChapters = DataService<long, UserData>.Instance.GetAll<UserChapter>();
		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == chapterId)
			{
				for (var i = 0; i < userChapter.MissionComplete.Count; i++)
				{
					if (userChapter.MissionComplete[i].MissionId == missionId && userChapter.MissionComplete[i].Difficulty == difficulty)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Looser than the overload above: an entry in any chapter on any difficulty matches. Callers
	/// pass RequireMission here, where 0 means there is no prerequisite and returns true.
	/// </summary>
	public bool CheckMissionClear(long missionId)
	{
		if (missionId == 0)
		{
			return true;
		}
		var userChapters = GetListUserChapter();
		foreach (var userChapter in userChapters)
		{
			for (var i = 0; i < userChapter.MissionComplete.Count; i++)
			{
				if (userChapter.MissionComplete[i].MissionId == missionId)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Easy is always open. Normal needs every chapter of the world in WorldId cleared on Easy, and
	/// Hard needs them all cleared on Normal. The mission id matters only when it is 0, and a
	/// WorldId matching no world gives an empty chapter list and so true.
	/// </summary>
	public bool CheckMissionIsOpenWithDifficultMode(long missionId, DifficultyType difficulty)
	{
		if (missionId == 0 || difficulty == DifficultyType.Easy)
		{
			return true;
		}

		var previousDifficulty = DifficultyType.Easy;

		switch (difficulty)
		{
		case DifficultyType.Normal:
			previousDifficulty = DifficultyType.Easy;
			break;
		case DifficultyType.Hard:
			previousDifficulty = DifficultyType.Normal;
			break;
		}

		var masterChapters = GetAllChapterInWorld(WorldId);
		foreach (var masterChapter in masterChapters)
		{
			if (!CheckChapterIsClear(masterChapter.Id, previousDifficulty))
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns the first world whose chapter list includes the chapter, or 0 when no world lists
	/// it.
	/// </summary>
	public long GetCurrentAdventureWorld(long chapterId)
	{
		var masterWorlds = DataService<long, MasterData>.Instance.GetAll<MasterWorld>();
		foreach (var masterWorld in masterWorlds)
		{
			foreach (var chapterItem in masterWorld.Chapters)
			{
				if (chapterItem.ChapterId == chapterId)
				{
					return masterWorld.Id;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Sets the shared selection to the first chapter in progress. Worlds are tried in order, and
	/// within each world every chapter is tried on Easy, then Normal, then Hard. So an in-progress
	/// Hard chapter in the first world wins over an Easy one in the second.
	/// </summary>
	public void GetWorldAndChapterIsPlaying(CurrentLocation currentLocation = null)
	{
		if (IsPlayMissionAgain)
			return;

		var worlds = DataService<long, MasterData>.Instance.GetAll<MasterWorld>();
		foreach (var world in worlds)
		{
			var chapters = GetAllChapterInWorld(world.Id);
			foreach (var chapter in chapters)
			{
				// The mission-count check skips chapters that have no missions on that difficulty,
				// even when CheckChapterIsPlaying would accept them.
				if (chapter.MissionsEasy.Count > 0 && CheckChapterIsPlaying(chapter.Id, DifficultyType.Easy))
				{
					WorldId = world.Id;
					ChapterId = chapter.Id;
					DifficultyType = DifficultyType.Easy;
					return;
				}
			}
			foreach (var chapter in chapters)
			{
				if (chapter.MissionsNormal.Count > 0 && CheckChapterIsPlaying(chapter.Id, DifficultyType.Normal))
				{
					WorldId = world.Id;
					ChapterId = chapter.Id;
					DifficultyType = DifficultyType.Normal;
					return;
				}
			}
			foreach (var chapter in chapters)
			{
				if (chapter.MissionsHard.Count > 0 && CheckChapterIsPlaying(chapter.Id, DifficultyType.Hard))
				{
					WorldId = world.Id;
					ChapterId = chapter.Id;
					DifficultyType = DifficultyType.Hard;
					return;
				}
			}
		}
		// Fallback when nothing is in progress: the last world, the highest difficulty that has
		// missions, and the last chapter in that world with missions on it. If no chapter
		// qualifies, ChapterId keeps its old value. At least one world must exist.
		WorldId = worlds[worlds.Count - 1].Id;
		var allChapterInWorld = GetAllChapterInWorld(WorldId);
		DifficultyType = GetLastDifficultyType();
		for (var i = allChapterInWorld.Count - 1; i >= 0; i--)
		{
			switch (DifficultyType)
			{
			case DifficultyType.Easy:
				if (allChapterInWorld[i].MissionsEasy.Count > 0)
				{
					ChapterId = allChapterInWorld[i].Id;
					return;
				}
				break;
			case DifficultyType.Normal:
				if (allChapterInWorld[i].MissionsNormal.Count > 0)
				{
					ChapterId = allChapterInWorld[i].Id;
					return;
				}
				break;
			case DifficultyType.Hard:
				if (allChapterInWorld[i].MissionsHard.Count > 0)
				{
					ChapterId = allChapterInWorld[i].Id;
					return;
				}
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}
	}

	/// <summary>
	/// Totals mission counts over all worlds' chapters and returns the highest tier reachable
	/// without a gap: no Easy or no Normal missions gives Easy, and no Hard missions gives Normal.
	/// Example: 30 Easy, 30 Normal and 0 Hard give Normal; 0 Easy and 10 Normal give Easy.
	/// </summary>
	public DifficultyType GetLastDifficultyType()
	{
		var worlds = DataService<long, MasterData>.Instance.GetAll<MasterWorld>();
		var ttlMissionHard = 0;
		var ttlMissionNormal = 0;
		var ttlMissionEasy = 0;
		foreach (var world in worlds)
		{
			foreach (var chapter in world.Chapters)
			{
				var masterChapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapter.ChapterId);
				ttlMissionEasy += masterChapter.MissionsEasy.Count;
				ttlMissionNormal += masterChapter.MissionsNormal.Count;
				ttlMissionHard += masterChapter.MissionsHard.Count;
			}
		}
		if (ttlMissionEasy <= 0)
		{
			return DifficultyType.Easy;
		}
		if (ttlMissionNormal <= 0)
		{
			return DifficultyType.Easy;
		}
		if (ttlMissionHard <= 0)
		{
			return DifficultyType.Normal;
		}
		return DifficultyType.Hard;
	}

	/// <summary>
	/// Follows the same search order as GetWorldAndChapterIsPlaying, but without the per-difficulty
	/// mission-count check. It fills a new result object instead of the service properties.
	/// </summary>
	public CurrentWorldChapterData GetCurrentWorldChapterData()
	{
		var resutl = new CurrentWorldChapterData();

		var worlds = DataService<long, MasterData>.Instance.GetAll<MasterWorld>();
		foreach (var world in worlds)
		{
			var chapters = GetAllChapterInWorld(world.Id);
			foreach (var chapter in chapters)
			{
				if (CheckChapterIsPlaying(chapter.Id, DifficultyType.Easy))
				{
					resutl.WorldId = world.Id;
					resutl.ChapterId = chapter.Id;
					resutl.DifficultyType = DifficultyType.Easy;

					// Walks the chapter's missions in list order and keeps overwriting MissionId,
					// so the result is the last mission whose difficulty gate passes and whose
					// required mission is cleared.
					foreach (var missionId in chapter.MissionsEasy)
					{
						var misson = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
						if(CheckMissionIsOpenWithDifficultMode(misson.Id, DifficultyType.Easy) && CheckMissionClear(misson.RequireMission))
						{
							resutl.MissionId = missionId;
						}
					}

					return resutl;
				}
			}
			foreach (var chapter in chapters)
			{
				if (CheckChapterIsPlaying(chapter.Id, DifficultyType.Normal))
				{
					resutl.WorldId = world.Id;
					resutl.ChapterId = chapter.Id;
					resutl.DifficultyType = DifficultyType.Normal;

					foreach (var missionId in chapter.MissionsNormal)
					{
						var misson = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
						if (CheckMissionIsOpenWithDifficultMode(misson.Id, DifficultyType.Normal) && CheckMissionClear(misson.RequireMission))
						{
							resutl.MissionId = missionId;
						}
					}
					return resutl;
				}
			}
			foreach (var chapter in chapters)
			{
				if (CheckChapterIsPlaying(chapter.Id, DifficultyType.Hard))
				{
					resutl.WorldId = world.Id;
					resutl.ChapterId = chapter.Id;
					resutl.DifficultyType = DifficultyType.Hard;

					foreach (var missionId in chapter.MissionsHard)
					{
						var misson = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
						if (CheckMissionIsOpenWithDifficultMode(misson.Id, DifficultyType.Hard) && CheckMissionClear(misson.RequireMission))
						{
							resutl.MissionId = missionId;
						}
					}

					return resutl;
				}
			}
		}

		// Fallback: the last chapter of the last world on Hard, with the same mission pick. This
		// needs at least one world, and that world needs at least one chapter.
		resutl.WorldId = worlds[worlds.Count - 1].Id;
		var allChapterInWorld = GetAllChapterInWorld(resutl.WorldId);
		resutl.ChapterId = allChapterInWorld[allChapterInWorld.Count-1].Id;
		resutl.DifficultyType = DifficultyType.Hard;

		foreach (var missionId in allChapterInWorld[allChapterInWorld.Count - 1].MissionsHard)
		{
			var misson = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
			if (CheckMissionIsOpenWithDifficultMode(misson.Id, DifficultyType.Hard) && CheckMissionClear(misson.RequireMission))
			{
				resutl.MissionId = missionId;
			}
		}

		return resutl;
	}

	/// <summary>
	/// Get All World
	/// </summary>
	/// <returns></returns>
	public List<MasterWorld> GetAllWorlds()
	{
		// ToList builds a new list, so callers can reorder or resize it without changing what
		// GetAll returns.
		return DataService<long, MasterData>.Instance.GetAll<MasterWorld>().ToList();
	}

	/// <summary>
	/// Get All Chapter In World
	/// </summary>
	/// <param name="worldId"></param>
	/// <returns></returns>
	public List<MasterChapter> GetAllChapterInWorld(long worldId)
	{
		var worlds = DataService<long, MasterData>.Instance.GetAll<MasterWorld>();
		var result = new List<MasterChapter>();

		foreach (var world in worlds)
		{
			if (world.Id == worldId)
			{
				foreach (var chapterItem in world.Chapters)
				{
					var chapterMaster = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterItem.ChapterId);
					result.Add(chapterMaster);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Takes the first master chapter, in GetAll order, that CheckChapterIsPlaying accepts for the
	/// difficulty, and falls back to the last master chapter.
	/// </summary>
	public long GetChapterIdIsPlaying(DifficultyType difficulty)
	{
		var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		foreach (var chapter in chapters)
		{
			if (CheckChapterIsPlaying(chapter.Id, difficulty))
			{
				return chapter.Id;
			}
		}
		return chapters[chapters.Count - 1].Id;
	}

	public MasterChapter GetChapterById(long id)
	{
		return DataService<long, MasterData>.Instance.Get<MasterChapter>(id);
	}

	/// <summary>
	/// A chapter opens once its RequireChapter is clear on the same difficulty. CheckChapterIsClear
	/// treats a RequireChapter of 0 as clear, so chapters with no prerequisite are always open.
	/// </summary>
	public bool CheckChapterIsOpen(long chapterId, DifficultyType difficulty)
	{
		var userChapters = GetListUserChapter();

		if (userChapters.Count == 0 && chapterId == 1 && difficulty == DifficultyType.Easy)
		{
			return true;
		}

		var chapterMaster = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterId);

		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == chapterMaster.Id && CheckChapterIsClear(chapterMaster.RequireChapter, difficulty))
			{
				return true;
			}
		}
		if (CheckChapterIsClear(chapterMaster.RequireChapter, difficulty))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the stars of the first completion entry for the mission in the chapter, whatever its
	/// difficulty, or 0 when the mission was never cleared.
	/// </summary>
	public int GetMissionStar(long chapterId, long missionId)
	{
		var userChapters = GetListUserChapter();
		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == chapterId)
			{
				for (var j = 0; j < userChapter.MissionComplete.Count; j++)
				{
					if (missionId == userChapter.MissionComplete[j].MissionId)
					{
						return userChapter.MissionComplete[j].Star;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// A chapter is in progress on a difficulty when its prerequisite is clear on that difficulty
	/// and the chapter itself is not. Example: chapter A has no prerequisite and 5 of 5 Easy
	/// missions done, so it is not playing; chapter B requires A and has 2 of 5 done, so B is
	/// playing.
	/// </summary>
	public bool CheckChapterIsPlaying(long chapterId, DifficultyType difficulty)
	{
		var masterChapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		var userChapters = GetListUserChapter();

		if (userChapters.Count == 0
			&& chapterId == masterChapters[0].Id
			&& difficulty == DifficultyType.Easy)
		{
			return true;
		}

		var chapterMaster = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterId);
		foreach (var userChapter in userChapters)
		{
			// The MasterChapterId match also succeeds for placeholders, so chapters with no saved
			// record can still be reported as playing.
			if (userChapter.MasterChapterId == chapterMaster.Id
				&& CheckChapterIsClear(chapterMaster.RequireChapter, difficulty)
				&& !CheckChapterIsClear(chapterMaster.Id, difficulty))
			{
				return true;
			}
		}

		// On Hard, the last chapter with Hard missions always counts as playing, so it is still
		// reported after it has been cleared.
		if (difficulty == DifficultyType.Hard && chapterId == GetChapterFinalByMode(difficulty, masterChapters))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the last chapter in the given list that has missions on the difficulty, or the last
	/// chapter when none has; the list must not be empty.
	/// </summary>
	private long GetChapterFinalByMode(DifficultyType difficultyType, List<MasterChapter> chapters)
	{
		if (difficultyType == DifficultyType.Easy)
		{
			for (var i = chapters.Count - 1; i >= 0; i--)
			{
				if (chapters[i].MissionsEasy.Count > 0)
				{
					return chapters[i].Id;
				}
			}
		}
		else if (difficultyType == DifficultyType.Normal)
		{
			for (var i = chapters.Count - 1; i >= 0; i--)
			{
				if (chapters[i].MissionsNormal.Count > 0)
				{
					return chapters[i].Id;
				}
			}
		}
		else
		{
			for (var i = chapters.Count - 1; i >= 0; i--)
			{
				if (chapters[i].MissionsHard.Count > 0)
				{
					return chapters[i].Id;
				}
			}
		}
		return chapters[chapters.Count - 1].Id;
	}

	/// <summary>
	/// A chapter is clear when the saved completion count for the difficulty equals the master
	/// mission count for it; 4 of 5 is not clear. A chapter with no missions on that difficulty is
	/// clear at 0 of 0, and chapter id 0, meaning no prerequisite, is always clear.
	/// </summary>
	public bool CheckChapterIsClear(long chapterId, DifficultyType difficulty)
	{
		if (chapterId == 0)
		{
			return true;
		}

		var userChapters = GetListUserChapter();
		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == chapterId 
				&& CountMissionCompleteByDifficult(userChapter.MissionComplete, difficulty) == CountMissionByDifficult(chapterId, difficulty))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sums the master mission counts and the 3-star completions over every chapter, then compares
	/// the two totals.
	/// </summary>
	public bool CheckAllMissionIsClearWith3Star(DifficultyType difficulty)
	{
		var ttlMasterMission = 0;
		var ttlMasterMissionComplete = 0;
		var masterChapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();

		for (var i = 0; i < masterChapters.Count; i++)
		{
			ttlMasterMission += CountMissionByDifficult(masterChapters[i].Id, difficulty);
			ttlMasterMissionComplete += CountMissionComplete3StarByDifficult(masterChapters[i].Id, difficulty);
		}

		if (ttlMasterMission == ttlMasterMissionComplete)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same totals comparison as the 3-star check, but any star count counts as a completion.
	/// </summary>
	public bool CheckAllMissionIsClear(DifficultyType difficulty)
	{
		var ttlMasterMission = 0;
		var ttlMasterMissionComplete = 0;
		var masterChapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();

		for (var i = 0; i < masterChapters.Count; i++)
		{
			ttlMasterMission += CountMissionByDifficult(masterChapters[i].Id, difficulty);
			ttlMasterMissionComplete += CountMissionCompleteByDifficult(masterChapters[i].Id, difficulty);
		}

		if (ttlMasterMission == ttlMasterMissionComplete)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts the chapter's Missions entries by their Difficulty field, not the
	/// MissionsEasy/MissionsNormal/MissionsHard id lists.
	/// </summary>
	public int CountMissionByDifficult(long chapterId, DifficultyType difficulty)
	{
		var result = 0;
		var chapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterId);
		foreach (var mission in chapter.Missions)
		{
			if (mission.Difficulty == difficulty)
			{
				result++;
			}
		}

		return result;
	}

    public int CountMissionCompleteByDifficult(List<MissionItemComplete> missionComplete, DifficultyType difficulty)
	{
		var result = 0;
        foreach (var mission in missionComplete)
        {
            if (mission.Difficulty == difficulty)
            {
                result++;
            }
        }

		return result;
	}

	/// <summary>
	/// Gives the same count as the list overload, but gathered across every merged record with this
	/// chapter id.
	/// </summary>
	public int CountMissionCompleteByDifficult(long chapterId, DifficultyType difficulty)
	{
		var result = 0;
		var userChapters = GetListUserChapter();

		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == chapterId)
			{
				foreach (var mission in userChapter.MissionComplete)
				{
					if (mission.Difficulty == difficulty)
					{
						result++;
					}
				}
			}
		}

		return result;
	}

	public int CountMissionComplete3StarByDifficult(long chapterId, DifficultyType difficulty)
	{
		var result = 0;
		var userChapters = GetListUserChapter();

		foreach (var userChapter in userChapters)
		{
			if (userChapter.MasterChapterId == chapterId)
			{
				foreach (var mission in userChapter.MissionComplete)
				{
					if (mission.Difficulty == difficulty)
					{
						if (mission.Star == 3)
						{
							result++;
						}
						else
						{
							// Returns the count so far at the first entry of the difficulty with
							// fewer than 3 stars. For example, Easy entries with stars [3,2,3]
							// count 1, so that chapter falls short of its 3 missions.
							return result;
						}
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Picks the mission to show for the chapter in progress on a difficulty. After the first loop
	/// commentIndex equals the list count; it then becomes 0 for ascending ids and count - 1
	/// otherwise, which is the index of the lowest-id mission: [10,11,12] gives 0 and [12,11,10]
	/// gives 2.
	/// </summary>
	public ConversationAdvetureMission GetCurrentChapterAndMission(DifficultyType difficultyType)
	{
		var lstChapter = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		var conversationMission = new ConversationAdvetureMission();
		conversationMission.DifficultyType = difficultyType;
		conversationMission.ChapterId = GetChapterIdIsPlaying(difficultyType);
		var commentIndex = 0;
		var isIncrease = true;
		var masterChapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(conversationMission.ChapterId);
		var missionIds = new List<long>();

		if (masterChapter != null)
		{
			switch (difficultyType)
			{
			case DifficultyType.Easy:
				missionIds.AddRange(masterChapter.MissionsEasy);
				break;
			case DifficultyType.Normal:
				missionIds.AddRange(masterChapter.MissionsNormal);
				break;
			case DifficultyType.Hard:
				missionIds.AddRange(masterChapter.MissionsHard);
				break;
			}

			for (var i = 0; i < missionIds.Count; i++)
			{
				commentIndex++;
				if (i < missionIds.Count - 1 && missionIds[i] > missionIds[i + 1])
				{
					isIncrease = false;
				}
			}

			if (isIncrease)
			{
				commentIndex = 0;
			}
			else
			{
				commentIndex--;
			}

			// MissionId ends as the last uncleared, open mission in list order, and a missing
			// master mission counts as open. A pick at commentIndex sets both flags, and later
			// picks do not clear them.
			for (var i = 0; i < missionIds.Count; i++)
			{
				var missionId = missionIds[i];
				var masterMission = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
				var missionIsClear = Service<UserChapterService>.Instance.CheckMissionClear(conversationMission.ChapterId, missionId,
					difficultyType) ? MissionStatus.Clear : MissionStatus.NonClear;

				var missionOpen = true;
				if (masterMission != null)
				{
					missionOpen = CheckMissionIsOpenWithDifficultMode(conversationMission.MissionId, difficultyType) && CheckMissionClear(masterMission.RequireMission);
				}

				if (missionIsClear == MissionStatus.NonClear && missionOpen)
				{
					conversationMission.MissionId = missionId;
					if (i == commentIndex)
					{
						conversationMission.LastPreviousOrFirstCurrent = true;
						conversationMission.IsFirstMission = true;
					}
				}

				// Applies only on the last difficulty tier in the last master chapter. When the
				// mission at count - 1 - commentIndex (index 2 for ascending [10,11,12], index 0
				// for descending) is cleared, it is chosen, with IsFirstMission set to false.
				if (difficultyType == GetLastDifficultyType()
 					&& masterChapter.Id == lstChapter[lstChapter.Count - 1].Id
 					&& missionId == missionIds[missionIds.Count - 1 - commentIndex]
 					&& missionIsClear == MissionStatus.Clear)
				{
 					conversationMission.MissionId = missionId;
 					conversationMission.LastPreviousOrFirstCurrent = true;
 					conversationMission.IsFirstMission = false;
 				}
			}
			return conversationMission;
		}
		// Null only when the in-progress chapter id has no master chapter.
		return null;
	}

	/// <summary>
	/// Steps back one mission from GetCurrentChapterAndMission. The chapter moves to RequireChapter
	/// on the same difficulty. With no prerequisite, it moves to the world's last chapter one
	/// difficulty lower (Normal to Easy, Hard to Normal), or to chapter 1 on Easy. Returns null
	/// when any lookup fails.
	/// </summary>
	public ConversationAdvetureMission GetPreviousChapterAndMission(DifficultyType difficultyType)
	{
		var conversationMission = new ConversationAdvetureMission();
		conversationMission = GetCurrentChapterAndMission(difficultyType);
		var commentIndex = 0;
		var isIncrease = true;

		if (conversationMission == null)
		{
			return null;
		}

		var currentChapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(conversationMission.ChapterId);
		var masterWorld = DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);

		if (currentChapter == null || masterWorld == null)
		{
			return null;
		}

		if (currentChapter.RequireChapter == 0)
		{
			if (difficultyType != DifficultyType.Easy)
			{
				conversationMission.ChapterId = masterWorld.Chapters[masterWorld.Chapters.Count - 1].ChapterId;
				switch (difficultyType)
				{
				case DifficultyType.Easy:
				case DifficultyType.Normal:
					conversationMission.DifficultyType = DifficultyType.Easy;
					break;
				case DifficultyType.Hard:
					conversationMission.DifficultyType = DifficultyType.Normal;
					break;
				}
			}
			else
			{
				conversationMission.ChapterId = 1;
				conversationMission.DifficultyType = DifficultyType.Easy;
			}

		}
		else
		{
			conversationMission.ChapterId = currentChapter.RequireChapter;
		}

		currentChapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(conversationMission.ChapterId);
		var masterMission = DataService<long, MasterData>.Instance.Get<MasterMission>(conversationMission.MissionId);

		if (masterMission == null)
		{
			return null;
		}

		// The mission becomes the current mission's RequireMission, or 1 when it has none.
		if (masterMission.RequireMission == 0)
		{
			conversationMission.MissionId = 1;
		}
		else
		{
			conversationMission.MissionId = masterMission.RequireMission;
		}

		var missionIds = new List<long>();
		switch (conversationMission.DifficultyType)
		{
		case DifficultyType.Easy:
			missionIds.AddRange(currentChapter.MissionsEasy);
			break;
		case DifficultyType.Normal:
			missionIds.AddRange(currentChapter.MissionsNormal);
			break;
		case DifficultyType.Hard:
			missionIds.AddRange(currentChapter.MissionsHard);
			break;
		}

		for (var i = 0; i < missionIds.Count; i++)
		{
			commentIndex++;
			if (i < missionIds.Count - 1 && missionIds[i] > missionIds[i + 1])
			{
				isIncrease = false;
			}
		}

		// The reverse of GetCurrentChapterAndMission: ascending ids give count - 1 and otherwise
		// 0, the index of the highest-id mission, so [10,11,12] gives 2. The list must not be
		// empty, or the index becomes -1 and the lookup below throws.
		if (isIncrease)
		{
			commentIndex--;
		}
		else
		{
			commentIndex = 0;
		}

		var masterChapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(conversationMission.ChapterId);
		var missionIds2 = new List<long>();

		switch (conversationMission.DifficultyType)
		{
		case DifficultyType.Easy:
			missionIds2.AddRange(masterChapter.MissionsEasy);
			break;
		case DifficultyType.Normal:
			missionIds2.AddRange(masterChapter.MissionsNormal);
			break;
		case DifficultyType.Hard:
			missionIds2.AddRange(masterChapter.MissionsHard);
			break;
		}

		// A match means the previous mission is the last one played in its chapter, so both flags
		// are set.
		if (conversationMission.MissionId == missionIds2[commentIndex])
		{
			conversationMission.LastPreviousOrFirstCurrent = true;
			conversationMission.IsLastMission = true;
		}

		return conversationMission;
	}

	/// <summary>
	/// Returns the saved records first, then the OnInit placeholder for each master chapter with no
	/// saved record. Example: saved records for chapters 1 and 2 with master chapters 1 to 4 yield
	/// four entries, two of them with Id 0.
	/// </summary>
	private List<UserChapter> GetListUserChapter()
	{
		var userChapters = DataService<long, UserData>.Instance.GetAll<UserChapter>();

		for (var i = 0; i < userChapterEmpty.Count; i++)
		{
			var exist = false;
			for (var j = 0; j < userChapters.Count; j++)
			{
				if (userChapters[j].MasterChapterId == userChapterEmpty[i].MasterChapterId)
				{
					exist = true;
				}
			}

			if (!exist)
			{
				userChapters.Add(userChapterEmpty[i]);
			}
		}

		return userChapters;
	}

	/// <summary>
	/// Hands the record and the callback to the data service's Put.
	/// </summary>
	private void InsertOrUpdate(UserChapter userChapter, Action onSucesss, bool needCheckQuest = true)
	{
		DataService<long, UserData>.Instance.Put(userChapter, onSucesss);
	}

	/// <summary>
	/// Returns the first master chapter whose Easy, Normal or Hard list holds the id, or null when
	/// none does.
	/// </summary>
	public MasterChapter GetMasterChapterByMasterMissionId(long id)
	{
		var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		foreach (var chapter in chapters)
		{
			if (chapter.MissionsEasy.Contains(id)
				|| chapter.MissionsNormal.Contains(id)
				|| chapter.MissionsHard.Contains(id))
			{
				return chapter;
			}
		}
		return null;
	}

	/// <summary>
	/// Starts at 1 star, adds one if completeTime is within the difficulty's bound (90, 150 or 210,
	/// with 90 for other values) and one if no hero died, giving 1 to 3. Example: Normal, time 140
	/// and one dead hero give 2.
	/// </summary>
	public int ComputeStarForAdventureMission(DifficultyType difficulty, long completeTime, int numHeroDead)
	{
		var star = 1;
		int timeBounds;
		switch (difficulty)
		{
			case DifficultyType.Easy:
				timeBounds = 90;
				break;
			case DifficultyType.Normal:
				timeBounds = 150;
				break;
			case DifficultyType.Hard:
				timeBounds = 210;
				break;
			default:
				timeBounds = 90;
				break;
		}

		if (completeTime <= timeBounds)
		{
			star++;
		}

		if (numHeroDead == 0)
		{
			star++;
		}
		return star;
	}

	/// <summary>
	/// Chapters are ordered by MapIndex; OrderBy is stable, so ties keep GetAll order. The result
	/// is null when there are no chapters.
	/// </summary>
	public MasterChapter GetFirstChapter()
	{
		var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		return chapters.OrderBy(x => x.MapIndex).FirstOrDefault();
	}

	private MasterChapter GetLastChapter()
	{
		var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		return chapters.OrderBy(x => x.MapIndex).LastOrDefault();
	}

	/// <summary>
	/// Returns the first chapter with exactly this MapIndex, or null.
	/// </summary>
	private MasterChapter GetChapterByMapIndex(int mapIndex)
	{
		var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
		return chapters.FirstOrDefault(x => x.MapIndex == mapIndex);
	}

	/// <summary>
	/// Returns the first Easy mission of the lowest-MapIndex chapter, or 0 when there are no
	/// chapters.
	/// </summary>
	public long GetFirstMission()
	{
		var chapter = GetFirstChapter();
		return chapter != null ? GetFirstMission(chapter, DifficultyType.Easy) : 0;
	}

	/// <summary>
	/// Values other than Easy, Normal and Hard get a new empty list.
	/// </summary>
	private List<long> GetMissionsByDifficulty(MasterChapter chapter, DifficultyType difficulty)
	{
		switch (difficulty)
		{
		case DifficultyType.Easy:
			return chapter.MissionsEasy;

		case DifficultyType.Normal:
			return chapter.MissionsNormal;

		case DifficultyType.Hard:
			return chapter.MissionsHard;

		default:
			return new List<long>();
		}
	}

	/// <summary>
	/// Takes the end of the list that matches its direction: both [10,11,12] and [12,11,10] give
	/// 10, and an empty list gives 0.
	/// </summary>
	public long GetFirstMission(MasterChapter chapter, DifficultyType difficulty)
	{
		var missions = GetMissionsByDifficulty(chapter, difficulty);
		var isIncrease = CheckChapterIsLeftToRight(chapter, difficulty);
		return isIncrease ? missions.FirstOrDefault() : missions.LastOrDefault();
	}

	/// <summary>
	/// Takes the opposite end from GetFirstMission: both [10,11,12] and [12,11,10] give 12.
	/// </summary>
	public long GetLastMission(MasterChapter chapter, DifficultyType difficulty)
	{
		var missions = GetMissionsByDifficulty(chapter, difficulty);
		var isIncrease = CheckChapterIsLeftToRight(chapter, difficulty);
		return isIncrease ? missions.LastOrDefault() : missions.FirstOrDefault();
	}

	/// <summary>
	/// The &gt; 0 guard matters because CheckMissionClear treats 0 as cleared; without it, a game
	/// with no chapters would report the first mission as cleared.
	/// </summary>
	public bool IsClearFirstMission()
	{
		var missionId = GetFirstMission();
		return missionId > 0 && CheckMissionClear(missionId);
	}

	/// <summary>
	/// Returns the last Easy mission of the chapter whose MapIndex is 3, or 0 if there is no such
	/// chapter.
	/// </summary>
	public long GetLastMissionEasy1()
	{
		var chapter = GetChapterByMapIndex(3);
		return chapter != null ? GetLastMission(chapter, DifficultyType.Easy) : 0;
	}

	/// <summary>
	/// Returns the first Easy mission of the chapter whose MapIndex is 4, or 0 if there is no such
	/// chapter.
	/// </summary>
	public long GetFirstMissionEasy2()
	{
		var chapter = GetChapterByMapIndex(4);
		return chapter != null ? GetFirstMission(chapter, DifficultyType.Easy) : 0;
	}

	/// <summary>
	/// Returns the last Easy mission of the highest-MapIndex chapter.
	/// </summary>
	public long GetLastMissionEasy2()
	{
		var chapter = GetLastChapter();
		return chapter != null ? GetLastMission(chapter, DifficultyType.Easy) : 0;
	}

	public long GetFirstMissionNormal()
	{
		var chapter = GetFirstChapter();
		return chapter != null ? GetFirstMission(chapter, DifficultyType.Normal) : 0;
	}

	public long GetLastMissionNormal()
	{
		var chapter = GetLastChapter();
		return chapter != null ? GetLastMission(chapter, DifficultyType.Normal) : 0;
	}

	public long GetFirstMissionHard()
	{
		var chapter = GetFirstChapter();
		return chapter != null ? GetFirstMission(chapter, DifficultyType.Hard) : 0;
	}

	/// <summary>
	/// When no matching chapter exists the lookup gives 0, so a missionId of 0 compares equal in
	/// this and the other Is* checks.
	/// </summary>
	public bool IsLastMissionEasy1(long missionId)
	{
		return missionId == GetLastMissionEasy1();
	}

	public bool IsFirstEasy2(long missionId)
	{
		return missionId == GetFirstMissionEasy2();
	}

	public bool IsLastMissionEasy2(long missionId)
	{
		return missionId == GetLastMissionEasy2();
	}

	public bool IsFirstNormal(long missionId)
	{
		return missionId == GetFirstMissionNormal();
	}

	public bool IsLastMissionNormal(long missionId)
	{
		return missionId == GetLastMissionNormal();
	}

	public bool IsFirstHard(long missionId)
	{
		return missionId == GetFirstMissionHard();
	}

	public bool IsClearMissionEasy1()
	{
		var missionId = GetLastMissionEasy1();
		return missionId > 0 && CheckMissionClear(missionId);
	}

	/// <summary>
	/// Uses the same &gt; 0 guard as IsClearFirstMission, applied to the last Easy mission of the
	/// highest-MapIndex chapter.
	/// </summary>
	public bool IsClearMissionEasy2()
	{
		var chapter = GetLastChapter();
		if (chapter != null)
		{
			var missionId = GetLastMission(chapter, DifficultyType.Easy);
			return missionId > 0 && CheckMissionClear(missionId);
		}
		return false;
	}

	/// <summary>
	/// Does the same for the last Normal mission of the highest-MapIndex chapter, and gives false
	/// when there are no chapters.
	/// </summary>
	public bool IsClearMissionNormal()
	{
		var chapter = GetLastChapter();
		if (chapter != null)
		{
			var missionId = GetLastMission(chapter, DifficultyType.Normal);
			return missionId > 0 && CheckMissionClear(missionId);
		}
		return false;
	}
}
