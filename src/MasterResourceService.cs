/*
 * Decides which master-data resource files still need downloading, builds download queues for
 * them, and shows the download with a progress popup. Story image ids are gathered by walking
 * chapters, missions, waves, dungeon stages, documentaries, tutorial and setting data down to
 * story scenes, whose background, cover and character image ids are resource ids.
 * GetDownloadQueueNormal uses those sets to hold back images for difficulty tiers and dungeons the
 * player has not reached, and screen images no story uses. Deferred downloads work in two steps:
 * SetNextDownloadMission or SetDownloadDungeon records a pending need only when files are missing,
 * and CheckDownloadMission or CheckDownloadDungeon later consumes that flag, asks the player and
 * downloads. GetSizeOfStory and LogFileSize are diagnostics that copy files, write a CSV and log
 * sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using uFrame.Kernel;

public class MasterResourceService:Service<MasterResourceService>
{

	Dictionary<long,int> RefCountMasterStory= new Dictionary<long, int>();
	Dictionary<long,int> BackgroundStory= new Dictionary<long, int>();
	/// <summary>
	/// Keys are story-character image ids added by CheckCharacterStory, each stored once with the
	/// value 0.
	/// </summary>
	Dictionary<long,int> CharacterStory= new Dictionary<long, int>();

    /// <summary>
    /// Mission id for which a tier download is pending. 0 means nothing is pending.
    /// SetNextDownloadMission sets it, and CheckDownloadMission clears it when that mission comes
    /// up.
    /// </summary>
    long _nextDownloadMission;

    /// <summary>
    /// The first IsFirst check that passes picks a cumulative set. For example, if the mission is
    /// the first Easy2 mission, the set holds Easy2, Normal and Hard story images. The mission is
    /// recorded only if some of those files are missing locally. The later download in
    /// CheckDownloadMission fetches only that single tier's own set.
    /// </summary>
    public void SetNextDownloadMission(long mission)
    {
        List<long> resourceIDs = new List<long>();

        if (Service<UserChapterService>.Instance.IsFirstEasy2(mission))
        {
            resourceIDs = ResourceSinceEasy2().ToList();
        }
        else if (Service<UserChapterService>.Instance.IsFirstNormal(mission))
        {
            resourceIDs = ResourceSinceNormal().ToList();
        }
        else if (Service<UserChapterService>.Instance.IsFirstHard(mission))
        {
            resourceIDs = ResourceSinceHard().ToList();
        }

        // When no IsFirst check matches, the list stays empty, nothing is queued, and any earlier
        // pending mission is left as it was.
        if (resourceIDs.Count > 0)
        {
            // The queue is built asynchronously, so the pending mission is recorded only when this
            // callback runs, not when this method returns.
            GetDownloadQueue(resourceIDs, (Queue<DownloadInfo> queue) =>
            {
                if (queue.Count > 0)
                {
                    // This only sets the value; an empty queue does not clear a previously pending
                    // mission.
                    _nextDownloadMission = mission;
                }
            });
        }
    }

    private List<MasterResource> GetListAll()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterResource>();
    }

    /// <summary>
    /// Every resource except character story voices. GetDownloadQueueNormal uses it when the
    /// DownloadStoryVoice setting is off.
    /// </summary>
    private List<MasterResource> GetListSkipStoryVoice()
    {
        var listResource = GetListAll();
        listResource.RemoveAll(x => x.ResourceSubType == ResourceSubTypeEnum.CHARACTER_STORY_VOICE);
        return listResource;
    }

    private List<MasterResource> GetListStoryVoice()
    {
        return GetListAll().Where(x => x.ResourceSubType == ResourceSubTypeEnum.CHARACTER_STORY_VOICE).ToList();
    }

    /// <summary>
    /// Starts from every resource, or every resource minus story voices depending on the setting.
    /// It then drops screen images that no story references. Next it drops story images of tiers
    /// the player has not reached. Only one branch runs: if Easy1 is not cleared, Easy2, Normal and
    /// Hard are dropped; else if Easy2 is not cleared, Normal and Hard are dropped; else if Normal
    /// is not cleared, only Hard is dropped. Dungeon story images are dropped while dungeons are
    /// locked.
    /// </summary>
    public void GetDownloadQueueNormal(Action<Queue<DownloadInfo>> onSuccess)
    {
        bool downloadStoryVoice = Service<SettingService>.Instance.GetSetting().DownloadStoryVoice;
        List<MasterResource> listResource = downloadStoryVoice ? GetListAll() : GetListSkipStoryVoice();

        var unusedResource = GetUnusedResourceOfStory();
        // Matching is by resource id. The sets hold scene image ids, which are looked up as
        // MasterResource ids elsewhere in this class.
        listResource.RemoveAll(x => unusedResource.Contains(x.Id));

        if (!Service<UserChapterService>.Instance.IsClearMissionEasy1())
        {
            var skips = ResourceSinceEasy2();
            listResource.RemoveAll(x => skips.Contains(x.Id));
        }
        else if (!Service<UserChapterService>.Instance.IsClearMissionEasy2())
        {
            var skips = ResourceSinceNormal();
            listResource.RemoveAll(x => skips.Contains(x.Id));
        }
        else if (!Service<UserChapterService>.Instance.IsClearMissionNormal())
        {
            var skips = ResourceSinceHard();
            listResource.RemoveAll(x => skips.Contains(x.Id));
        }

        if (!Service<DungeonService>.Instance.IsUnlockDungeon())
        {
            var skips = GetResourceOfDungeons();
            listResource.RemoveAll(x => skips.Contains(x.Id));
        }

        GetDownloadQueue(listResource, onSuccess);
    }

    /// <summary>
    /// Ignores progress, dungeons and unused-image filtering; only the story-voice setting narrows
    /// the list.
    /// </summary>
    private void GetDownloadQueueForCheater(Action<Queue<DownloadInfo>> onSuccess)
    {
        bool downloadStoryVoice = Service<SettingService>.Instance.GetSetting().DownloadStoryVoice;
        List<MasterResource> listResource = downloadStoryVoice ? GetListAll() : GetListSkipStoryVoice();
        GetDownloadQueue(listResource, onSuccess);
    }

    /// <summary>
    /// Cumulative tier sets nest: the Easy2 set contains the Normal set, and the Normal set
    /// contains the Hard set. This lets a single removal skip every tier above the player's
    /// progress.
    /// </summary>
    private HashSet<long> ResourceSinceEasy2()
    {
        var resource = GetResourceOfEasy2();
        resource.UnionWith(GetResourceOfNormal());
        resource.UnionWith(GetResourceOfHard());
        return resource;
    }

    private HashSet<long> ResourceSinceNormal()
    {
        var resource = GetResourceOfNormal();
        resource.UnionWith(GetResourceOfHard());
        return resource;
    }

    private HashSet<long> ResourceSinceHard()
    {
        return GetResourceOfHard();
    }

    /// <summary>
    /// The resource list comes asynchronously from TutorialResourceService, and the queue is built
    /// inside its callback.
    /// </summary>
    public void GetDownloadQueueTutorial(Action<Queue<DownloadInfo>> onSuccess)
    {
        Service<TutorialResourceService>.Instance.GetDownloadList((List<MasterResource> listResource) => {
            GetDownloadQueue(listResource, onSuccess);
        });
    }

    /// <summary>
    /// Queues story voices regardless of the DownloadStoryVoice setting; DownloadStoryVoice calls
    /// this explicitly.
    /// </summary>
    public void GetDownloadQueueStoryVoice(Action<Queue<DownloadInfo>> onSuccess)
    {
        var listResource = GetListStoryVoice();
        GetDownloadQueue(listResource, onSuccess);
    }

    /// <summary>
    /// Ids with no MasterResource record are dropped without notice; the order of the remaining ids
    /// is kept.
    /// </summary>
    public void GetDownloadQueue(List<long> listResourceId, Action<Queue<DownloadInfo>> onSuccess)
    {
        var listResource = new List<MasterResource>();
        foreach (var resourceId in listResourceId)
        {
            var masterResource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
            if (masterResource != null)
            {
                listResource.Add(masterResource);
            }
        }
        GetDownloadQueue(listResource, onSuccess);
    }

    /// <summary>
    /// Filters on a ThreadHelper session and passes the result to onSuccess from the second
    /// callback. A resource is queued only if it has a file name, is not already on disk according
    /// to PathHelper.MasterResourceExists, and is not an EMOJI_THUMB. The queue keeps the input
    /// list's order, and onSuccess receives an empty queue when everything is present.
    /// </summary>
    public void GetDownloadQueue(List<MasterResource> listResource, Action<Queue<DownloadInfo>> onSuccess)
    {
        // Created outside the session so that the completion callback hands over the same instance
        // the worker filled.
        var listDownloadInfo = new Queue<DownloadInfo>();
        ThreadHelper.RunInSession(() =>
        {
            foreach (var resource in listResource)
            {
                //EMOJI_THUMB is not used
                if (!string.IsNullOrEmpty(resource.FileName) && !PathHelper.MasterResourceExists(resource) && resource.ResourceSubType != ResourceSubTypeEnum.EMOJI_THUMB)
                {
                    var downloadInfo = new DownloadInfo();
                    downloadInfo.Id = resource.Id.ToString();
                    // ResourceUrl is turned into a full address by ApiSetting; Checksum is passed
                    // along for the downloader.
                    downloadInfo.Url = ApiSetting.GetResourceUrl(resource.ResourceUrl);
                    downloadInfo.Filename = resource.FileName;
                    downloadInfo.Checksum = resource.Checksum;
                    listDownloadInfo.Enqueue(downloadInfo);
                }
            }
        }, () =>
        {
            onSuccess(listDownloadInfo);
        }, null);
    }

    /// <summary>
    /// Diagnostic report. It rebuilds _usedResource with the Check walkers, copies each used
    /// resource file into persistentDataPath/used-resource, totals the sizes of all character and
    /// background screen images, and lists those not in the used set. The unused ones are written
    /// to a CSV and copied into persistentDataPath/unused-resource, and a summary is logged. This
    /// walk omits the raid setting story that GetAllResourceOfStory includes, so its unused list
    /// can differ from GetUnusedResourceOfStory.
    /// </summary>
    public void GetSizeOfStory()
    {
        // Reset first, because the Check walkers add to this shared field instead of to a local
        // set.
        this._usedResource = new HashSet<long>();
        this.CheckStoryInCampaigns();
        this.CheckStoryInDungeons();
        this.CheckStoryDocumentary();
        this.CheckStoryTutorial();
        this.CheckSettingScreen();

        var listUnusedResources = new List<MasterResource>();
        long totalOfResource = 0;

        // File.Copy's two-argument form does not overwrite, so these folders must not already hold
        // a file with the same id-based name.
        var dirUsed = Path.Combine(Application.persistentDataPath, "used-resource");
        if (!Directory.Exists(dirUsed))
        {
            Directory.CreateDirectory(dirUsed);
        }
        foreach (var id in this._usedResource)
        {
            var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(id);
            if (resource != null)
            {
                Copy(resource, dirUsed);
            }
        }

        foreach (var resource in DataService<long, MasterData>.Instance.GetAll<MasterResource>())
        {
            // Only screen subtypes count. Used ones add to the total but are not listed.
            if (resource.ResourceSubType == ResourceSubTypeEnum.CHARACTER_SCREEN || resource.ResourceSubType == ResourceSubTypeEnum.BACKGROUND_SCREEN)
            {
                if (!this._usedResource.Contains(resource.Id))
                {
                    listUnusedResources.Add(resource);
                }
                totalOfResource += GetSize(resource);
            }
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendLine("totalSizeResource: " + ToMb(totalOfResource));
        // StreamWriter with a path creates or overwrites the file, so each run replaces the
        // previous CSV in the database folder.
        StreamWriter writeFile = new StreamWriter(Path.Combine(DBManager.GetPathDb(), "unused-resource.csv"));
        long unUsedSize = 0;
		var dirUnused = Path.Combine(Application.persistentDataPath, "unused-resource");
		if (!Directory.Exists (dirUnused)) {
			Directory.CreateDirectory (dirUnused);
		}
        foreach (var resource in listUnusedResources)
        {
            unUsedSize += GetSize(resource);
            writeFile.WriteLine("{0},{1}", resource.Id, resource.Name);
			Copy(resource, dirUnused);
        }
        writeFile.Close();
        // For example, 12 unused files totalling 3,145,728 bytes are logged as "12 - 3 MB".
        sb.AppendLine(string.Format("unusedResource: {0} - {1} MB", listUnusedResources.Count, ToMb(unUsedSize)));
        Debug.LogError(sb.ToString());
    }

	/// <summary>
	/// Names the copy by resource id. The extension is kept only when FileName has exactly one dot.
	/// For example, id 42 with "bg.png" becomes "42.png", while "bg.v2.png" or "bg" become "42".
	/// </summary>
	private static void Copy(MasterResource resource, string dir){
		var split = resource.FileName.Split('.');
		var fileName = split.Length == 2 ? resource.Id + "." + split[1] : resource.Id.ToString();
		File.Copy(resource.FilePath, Path.Combine(dir,fileName));	
	}

    /// <summary>
    /// A null resource or a missing file counts as 0 bytes, so totals only cover files that are
    /// present.
    /// </summary>
    private static long GetSize(MasterResource resource)
    {
        if (resource != null)
        {
            var filePath = PathHelper.GetResourcePath(resource);
            return GetFileSize(filePath);
        }
        return 0;
    }

    /// <summary>
    /// Any exception while reading the file, and a path that does not exist, both give 0 instead of
    /// failing.
    /// </summary>
    public static long GetFileSize(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                var fileInfo = new FileInfo(path);
                return fileInfo.Length;
            }
        }
        catch
        {
        }
        return 0;
    }

    public float ToMb(long totalBytes)
    {
        // Multiplying by 1f forces float division before the two divisions by 1024. For example,
        // 1,572,864 bytes gives 1.5 instead of the 1 that integer division would give.
        return totalBytes * 1f / 1024 / 1024;
    }

    /// <summary>
    /// Marks scene images of every chapter's opening and closing conversations and all missions,
    /// for all three difficulties, in _usedResource. A null list or null chapter is logged and
    /// skipped.
    /// </summary>
    private void CheckStoryInCampaigns()
    {
        var campaigns = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
        if (campaigns != null)
        {
            for (int i = 0, count = campaigns.Count; i < count; i++)
            {
                var chapter = campaigns[i];
                if (chapter != null)
                {
                    AddMasterStory(chapter.OpeningConversation);
                    AddMasterStory(chapter.OpeningConversationNormal);
                    AddMasterStory(chapter.OpeningConversationHard);
                    AddMasterStory(chapter.ClosingConversation);
                    AddMasterStory(chapter.ClosingConversationNormal);
                    AddMasterStory(chapter.ClosingConversationHard);
                    CheckMasterMissions(chapter.MissionsEasy);
                    CheckMasterMissions(chapter.MissionsNormal);
                    CheckMasterMissions(chapter.MissionsHard);
                }
                else
                {
                    Debug.LogError("chapter is null : " + i);
                }
            }
        }
        else
        {
            Debug.LogError("chapters is null");
        }
    }

    /// <summary>
    /// Mission ids with no record are logged with their list index. Waves with WaveId of 0 or less
    /// are skipped silently, and null waves are logged with the mission id.
    /// </summary>
    private void CheckMasterMissions(List<long> masterMissionsId)
    {
        if (masterMissionsId == null)
        {
            Debug.LogError("master mission is null");
            return;
        }
        for (int i = 0, count = masterMissionsId.Count; i < count; i++)
        {
            var missionData = DataService<long, MasterData>.Instance.Get<MasterMission>(masterMissionsId[i]);
            if (missionData != null)
            {
                AddMasterStory(missionData.OpeningConversation);
                AddMasterStory(missionData.ClosingConversation);
                if (missionData.Waves != null)
                {
                    for (int j = 0, countWaveItem = missionData.Waves.Count; j < countWaveItem; j++)
                    {
                        var waveItem = missionData.Waves[j];
                        if (waveItem != null)
                        {
                            if (waveItem.WaveId > 0)
                            {
                                AddMasterStory(waveItem.Start);
                                AddMasterStory(waveItem.Opening);
                                AddMasterStory(waveItem.EnemyAppeared);
                                AddMasterStory(waveItem.Ending);
                                AddMasterStory(waveItem.Cleared);
                                AddMasterStory(waveItem.Cheer);
                                AddMasterStory(waveItem.Appeared);
                                AddMasterStory(waveItem.AfterCleared);
                            }
                        }
                        else
                        {
                            Debug.LogError("waveItem in chapter is null : " + j + " --- mission id: " + missionData.Id);
                        }

                    }
                }
            }
            else
            {
                Debug.LogError("mission in chapter is null : " + i);
            }
        }
    }

    private void CheckStoryInDungeons()
    {
        var dungeons = DataService<long, MasterData>.Instance.GetAll<MasterDungeon>();
        if (dungeons == null)
        {
            Debug.LogError("dungeons is null");
            return;
        }
        for (int i = 0, count = dungeons.Count; i < count; i++)
        {
            var dungeon = dungeons[i];
            if (dungeon != null)
            {
                CheckMasterDungeonStage(dungeon.EasyDungeon);
                CheckMasterDungeonStage(dungeon.NormalDungeon);
                CheckMasterDungeonStage(dungeon.HardDungeon);
            }
            else
            {
                Debug.LogError("dungeon is null : " + i);
            }
        }
    }

    /// <summary>
    /// A stage id of 0 means the dungeon has no stage for that difficulty and is skipped without
    /// logging. Unlike mission waves, dungeon waves have no WaveId filter.
    /// </summary>
    private void CheckMasterDungeonStage(long masterDungeonStageId)
    {
        if (masterDungeonStageId == 0)
        {
            return;
        }

        var masterDungeonStage = DataService<long, MasterData>.Instance.Get<MasterDungeonStage>(masterDungeonStageId);
        if (masterDungeonStage != null)
        {
            if (masterDungeonStage.StoryInWaves != null)
            {
                for (int i = 0, countWaveItem = masterDungeonStage.StoryInWaves.Count; i < countWaveItem; i++)
                {
                    var waveItem = masterDungeonStage.StoryInWaves[i];
                    if (waveItem != null)
                    {
                        AddMasterStory(waveItem.Start);
                        AddMasterStory(waveItem.Opening);
                        AddMasterStory(waveItem.EnemyAppeared);
                        AddMasterStory(waveItem.Ending);
                        AddMasterStory(waveItem.Cleared);
                        AddMasterStory(waveItem.Cheer);
                        AddMasterStory(waveItem.Appeared);
                        AddMasterStory(waveItem.AfterCleared);
                    }
                    else
                    {
                        Debug.LogError("waveItem in dungeon stage is null : " + i + " --- stage id: " + masterDungeonStage.Id);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("stage dungeon is null : " + masterDungeonStageId);
        }
    }

    /// <summary>
    /// Only embedded stories that have a nonzero ConditionId and no MissionId count as documentary
    /// stories. Stories tied to a mission are expected to be reached through the chapter walk.
    /// </summary>
    private void CheckStoryDocumentary()
    {
        var documentaries = DataService<long, MasterData>.Instance.GetAll<MasterDocumentary>();
        foreach (var documentary in documentaries)
        {
            var unlockStoryIds = documentary.UnlockStoryList;
            foreach (var storyId in unlockStoryIds)
            {
                var unlockStory = DataService<long, MasterData>.Instance.Get<MasterUnlockStory>(storyId);
                if (unlockStory == null)
                {
                    continue;
                }
                var storyEmbedded = unlockStory.StoryList;
                foreach (var story in storyEmbedded)
                {
                    if (story.ConditionId != 0 && story.MissionId == 0)
                    {
                        AddMasterStory(story.StoryId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks every story the tutorial setting names: the fixed story fields, the three story lists
    /// and each StoryKeys entry.
    /// </summary>
    private void CheckStoryTutorial()
    {
        var settingTutorial = Service<TutorialService>.Instance.GetSetting();

        foreach (var story in settingTutorial.StoriesBeforeFirstBattle)
        {
            AddMasterStory(story);
        }
        AddMasterStory(settingTutorial.StoryStartBattle);
        AddMasterStory(settingTutorial.StoryUseSkill);
        AddMasterStory(settingTutorial.StoryBeforeNickname);

        foreach (var story in settingTutorial.StoriesBeforeSecondBattle)
        {
            AddMasterStory(story);
        }
        AddMasterStory(settingTutorial.StorySecondBattle1);
        AddMasterStory(settingTutorial.StorySecondBattle2);
        AddMasterStory(settingTutorial.StorySecondBattle3);

        foreach (var story in settingTutorial.StoriesAfterSecondBattle)
        {
            AddMasterStory(story);
        }
        AddMasterStory(settingTutorial.StoryHomePage);

        foreach (var storyKey in settingTutorial.StoryKeys)
        {
            AddMasterStory(storyKey.Story);
        }
    }

    /// <summary>
    /// A background is counted only when its subtype matches the list it came from:
    /// CHARACTER_SCREEN for character settings and BACKGROUND_SCREEN for screen settings. Unknown
    /// ids are ignored.
    /// </summary>
    private void CheckSettingScreen()
    {
        foreach (var setting in Service<MasterSettingService>.Instance.SettingScreen.CharacterSettings)
        {
            var background = DataService<long, MasterData>.Instance.Get<MasterResource>(setting.Background);
            if (background != null && background.ResourceSubType == ResourceSubTypeEnum.CHARACTER_SCREEN)
            {
                AddUsedResource(background.Id);
            }
        }

        foreach (var setting in Service<MasterSettingService>.Instance.SettingScreen.ScreenSettings)
        {
            var background = DataService<long, MasterData>.Instance.Get<MasterResource>(setting.Background);
            if (background != null && background.ResourceSubType == ResourceSubTypeEnum.BACKGROUND_SCREEN)
            {
                AddUsedResource(background.Id);
            }
        }
    }

    /// <summary>
    /// A story id of 0 means no story. Each scene found adds up to four image ids; zero ids are
    /// dropped by AddUsedResource.
    /// </summary>
    private void AddMasterStory(long masterStoryId)
    {
        if (masterStoryId == 0)
        {
            return;
        }

        var masterStory = DataService<long, MasterData>.Instance.Get<MasterStory>(masterStoryId);
        if (masterStory != null)
        {
            foreach (var sceneId in masterStory.Scenes)
            {
                var masterScene = DataService<long, MasterData>.Instance.Get<MasterStoryScene>(sceneId);
                if (masterScene != null)
                {
                    AddUsedResource(masterScene.Background);
                    AddUsedResource(masterScene.CoverImage);
                    AddUsedResource(masterScene.Character1Image);
                    AddUsedResource(masterScene.Character2Image);
                }
            }
        }
    }

    /// <summary>
    /// Shared working set for GetSizeOfStory and the Check walkers. It only holds a complete result
    /// right after GetSizeOfStory has run the walkers.
    /// </summary>
    private HashSet<long> _usedResource = new HashSet<long>();
    private void AddUsedResource(long id)
    {
        // Ids of 0 or below stand for an empty image slot and are never recorded.
        if (id > 0 && !this._usedResource.Contains(id))
        {
            this._usedResource.Add(id);
        }
    }

    private void CheckAllMasterStory(List<MasterStory> masterStorys)
    {
    }


    /// <summary>
    /// A character id of 0 or an image id of 0 is ignored. Each image id is added once.
    /// </summary>
    private void CheckCharacterStory(long id)
    {
        if (id == 0)
        {
            return;
        }

        var storyCharacter = DataService<long, MasterData>.Instance.Get<MasterStoryCharacter>(id);
        if (storyCharacter != null && storyCharacter.Image!=0)
        {
            if (!CharacterStory.ContainsKey(storyCharacter.Image))
            {
                CharacterStory.Add(storyCharacter.Image, 0);
            }
        }
    }

    /// <summary>
    /// Easy-difficulty story images of chapters whose MapIndex is above 3: for example, indexes 1
    /// to 3 are left out and 4 onward are included. The ordering does not change which ids end up
    /// in the set.
    /// </summary>
    public HashSet<long> GetResourceOfEasy2()
    {
        HashSet<long> hashSet = new HashSet<long>();
        var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>().OrderBy(x => x.MapIndex).Where(x => x.MapIndex > 3);
        foreach (var chapter in chapters)
        {
            AddStory(hashSet, chapter.OpeningConversation);
            AddStory(hashSet, chapter.ClosingConversation);
            AddListMission(hashSet, chapter.MissionsEasy);
        }
        return hashSet;
    }

    /// <summary>
    /// Normal-difficulty conversations and missions of every chapter, with no MapIndex limit.
    /// </summary>
    public HashSet<long> GetResourceOfNormal()
    {
        HashSet<long> hashSet = new HashSet<long>();
        var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
        foreach (var chapter in chapters)
        {
            AddStory(hashSet, chapter.OpeningConversationNormal);
            AddStory(hashSet, chapter.ClosingConversationNormal);
            AddListMission(hashSet, chapter.MissionsNormal);
        }
        return hashSet;
    }

    /// <summary>
    /// Hard-difficulty conversations and missions of every chapter.
    /// </summary>
    public HashSet<long> GetResourceOfHard()
    {
        HashSet<long> hashSet = new HashSet<long>();
        var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
        foreach (var chapter in chapters)
        {
            AddStory(hashSet, chapter.OpeningConversationHard);
            AddStory(hashSet, chapter.ClosingConversationHard);
            AddListMission(hashSet, chapter.MissionsHard);
        }
        return hashSet;
    }

    /// <summary>
    /// Story images from the waves of each dungeon's easy, normal and hard stages. This set is
    /// downloaded by CheckDownloadDungeon and withheld by GetDownloadQueueNormal while dungeons are
    /// locked.
    /// </summary>
    public HashSet<long> GetResourceOfDungeons()
    {
        HashSet<long> hashSet = new HashSet<long>();
        var chapters = DataService<long, MasterData>.Instance.GetAll<MasterDungeon>();
        foreach (var chapter in chapters)
        {
            AddDungeon(hashSet, chapter.EasyDungeon);
            AddDungeon(hashSet, chapter.NormalDungeon);
            AddDungeon(hashSet, chapter.HardDungeon);
        }
        return hashSet;
    }

    /// <summary>
    /// A stage id with no record, or a stage without wave stories, adds nothing.
    /// </summary>
    private void AddDungeon(HashSet<long> hashSet, long dungeonId)
    {
        var stage = DataService<long, MasterData>.Instance.Get<MasterDungeonStage>(dungeonId);
        if (stage != null && stage.StoryInWaves != null)
        {
            foreach (var storyInWave in stage.StoryInWaves)
            {
                AddStory(hashSet, storyInWave.Start);
                AddStory(hashSet, storyInWave.Opening);
                AddStory(hashSet, storyInWave.EnemyAppeared);
                AddStory(hashSet, storyInWave.Ending);
                AddStory(hashSet, storyInWave.Cleared);
                AddStory(hashSet, storyInWave.Cheer);
                AddStory(hashSet, storyInWave.Appeared);
                AddStory(hashSet, storyInWave.AfterCleared);
            }
        }
    }

    /// <summary>
    /// Acts only when a mission is pending and this is that mission. The flag is cleared before
    /// prompting so that a repeat call does not prompt again. The tier is checked again and only
    /// that tier's own set is downloaded; next is handed on to run after the download. In every
    /// other case next runs immediately.
    /// </summary>
    public void CheckDownloadMission(long missionId, Action next)
    {
        if (this._nextDownloadMission > 0 && missionId == this._nextDownloadMission)
        {
            this._nextDownloadMission = 0;

            if (Service<UserChapterService>.Instance.IsFirstEasy2(missionId))
            {
                DownloadAdditionalResources(this.GetResourceOfEasy2().ToList(), next);
            }
            else if (Service<UserChapterService>.Instance.IsFirstNormal(missionId))
            {
                DownloadAdditionalResources(this.GetResourceOfNormal().ToList(), next);
            }
            else if (Service<UserChapterService>.Instance.IsFirstHard(missionId))
            {
                DownloadAdditionalResources(this.GetResourceOfHard().ToList(), next);
            }
            else
            {
                ActionUtil.Execute(next);
            }
        }
        else
        {
            ActionUtil.Execute(next);
        }
    }

    /// <summary>
    /// Pending flag for a dungeon download, set by SetDownloadDungeon and consumed once by
    /// CheckDownloadDungeon.
    /// </summary>
    bool _downloadDungeon;

    /// <summary>
    /// Clears the flag before starting, so the prompt and download happen at most once per
    /// SetDownloadDungeon that found missing files.
    /// </summary>
    public void CheckDownloadDungeon(Action next)
    {
        if (_downloadDungeon)
        {
            _downloadDungeon = false;
            DownloadAdditionalResources(this.GetResourceOfDungeons().ToList(), next);
        }
        else
        {
            ActionUtil.Execute(next);
        }
    }

    /// <summary>
    /// Asynchronous: the flag is set in the callback, and only when some dungeon story file is
    /// missing. An empty queue leaves the flag unchanged.
    /// </summary>
    public void SetDownloadDungeon()
    {
        GetDownloadQueue(this.GetResourceOfDungeons().ToList(), queue =>
        {
            if (queue.Count > 0)
            {
                _downloadDungeon = true;
            }
        });
    }

    /// <summary>
    /// Shows the localized prompt, and the download starts only from the prompt's callback.
    /// </summary>
    public void DownloadAdditionalResources(List<long> list, Action onSuccess = null)
    {
        RequestHelper.ShowMessage(Localize.Get("DOWNLOAD_ADDITIONAL_RESOURCES"), () =>
        {
            DownloadResources(list, onSuccess);
        });
    }

    /// <summary>
    /// Resolves ids to MasterResource records, dropping ids with no record, then downloads through
    /// the queue-building overload.
    /// </summary>
    private void DownloadResources(List<long> list, Action onSuccess = null)
    {
        var listResource = new List<MasterResource>();
        foreach (var item in list)
        {
            var masterResource = DataService<long, MasterData>.Instance.Get<MasterResource>(item);
            if (masterResource != null)
            {
                listResource.Add(masterResource);
            }
        }

        DownloadResources(listResource, onSuccess);
    }

    /// <summary>
    /// A loading indicator covers the asynchronous queue build and is hidden before either the
    /// progress popup opens or onSuccess runs. When the queue is empty, onSuccess runs straight
    /// away.
    /// </summary>
    private void DownloadResources(List<MasterResource> list, Action onSuccess = null)
    {
        var loadingId = RequestHelper.ShowLoading();
        GetDownloadQueue(list, (Queue<DownloadInfo> queue) =>
        {
            RequestHelper.HideLoading(loadingId);
            if (queue.Count > 0)
            {
                DownloadResources(queue, onSuccess);
            }
            else
            {
                ActionUtil.Execute(onSuccess);
            }
        });
    }

    /// <summary>
    /// Downloads every missing story voice. If none are missing, a fixed message is shown and
    /// onSuccess runs from that message's callback.
    /// </summary>
    public void DownloadStoryVoice(Action onSuccess = null)
    {
        var loadingId = RequestHelper.ShowLoading();
        GetDownloadQueueStoryVoice((Queue<DownloadInfo> queue) =>
        {
            RequestHelper.HideLoading(loadingId);
            if (queue.Count > 0)
            {
                DownloadResources(queue, onSuccess);
            }
            else
            {
                RequestHelper.ShowMessage("追加でダウンロードできるボイスはありません", onSuccess);
            }
        });
    }

    /// <summary>
    /// Uses the progress-blind list from GetDownloadQueueForCheater and has no completion callback.
    /// An empty queue produces a "Nothing to download" message.
    /// </summary>
    public void DownloadForCheater()
    {
        var loadingId = RequestHelper.ShowLoading();
        GetDownloadQueueForCheater((Queue<DownloadInfo> queue) =>
        {
            RequestHelper.HideLoading(loadingId);
            if (queue.Count > 0)
            {
                DownloadResources(queue, null);
            }
            else
            {
                RequestHelper.ShowMessage("Nothing to download", null);
            }
        });
    }

    /// <summary>
    /// Opens a loading popup that back cannot close. BeforeShow resets the text and percent so
    /// stale progress from a previous download is not shown. AfterShow starts the download, so
    /// progress writes go to the model of a popup that is already visible. When the download
    /// finishes, the popup is closed and onSuccess runs after a 0.25-second delay.
    /// </summary>
    private void DownloadResources(Queue<DownloadInfo> queue, Action onSuccess)
    {
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(LoadingCommonPopupViewModel),
            AllowBack = false,
            BeforeShow = (m) =>
            {
                var model = (LoadingCommonPopupViewModel)m;
                model.LoadingText = string.Empty;
                model.Percent = 0;
            },
            AfterShow = (m) =>
            {
                var model = (LoadingCommonPopupViewModel)m;
                DownloadManager.Instance.Download(queue, () =>
                    {
                        Runner.Delay(0.25f, true, () =>
                        {
                            uFrameKernel.Instance.Publish(new ClosePopupCommand() { ContentType = typeof(LoadingCommonPopupViewModel) });
                            ActionUtil.Execute(onSuccess);
                        });
                    },
                    (current, total) =>
                    {
                        // Count progress, shown for example as "3/10" after the third of ten
                        // files.
                        model.LoadingText = string.Format("{0}/{1}", current, total);
                    },
                    (percent) =>
                    {
                        model.Percent = percent;
                    });
            }
        });
    }

    /// <summary>
    /// Counts only files directly in PathHelper.FilePath, not in subfolders, and logs the count and
    /// total size in MB.
    /// </summary>
    public void LogFileSize()
    {
        int fileCount = 0;
        long totalSize = 0;
        foreach (string file in Directory.GetFiles(PathHelper.FilePath, "*.*", SearchOption.TopDirectoryOnly))
        {
            fileCount++;
            totalSize += GetFileSize(file);
        }
        Debug.LogError(string.Format("{0} Files {1} MB", fileCount, ToMb(totalSize)));
    }

    #region CHECK_STORY_RESOURCE
    /// <summary>
    /// Union of scene image ids from chapters, dungeons, documentaries, tutorial stories and the
    /// raid empty story, plus setting-screen backgrounds added directly as resource ids. Zero ids
    /// can appear because AddStory does not filter them.
    /// </summary>
    public HashSet<long> GetAllResourceOfStory()
    {
        HashSet<long> hashSet = new HashSet<long>();
        this.AddChapters(hashSet);
        this.AddDungeons(hashSet);
        this.AddDocumentaries(hashSet);
        this.AddTutorial(hashSet);
        this.AddSettingScreen(hashSet);
        this.AddSettingRaid(hashSet);

        return hashSet;
    }

    /// <summary>
    /// Only CHARACTER_SCREEN and BACKGROUND_SCREEN resources can be reported. A screen image is
    /// unused when no walked story or setting references its id. Resources of other subtypes never
    /// appear, whether referenced or not.
    /// </summary>
    public HashSet<long> GetUnusedResourceOfStory()
    {
        var allStoryImages = GetAllResourceOfStory();
        HashSet<long> unusedResource = new HashSet<long>();
        var resources = DataService<long, MasterData>.Instance.GetAll<MasterResource>();
        foreach (var resource in resources)
        {
            if (resource != null)
            {
                if (resource.ResourceSubType == ResourceSubTypeEnum.CHARACTER_SCREEN || resource.ResourceSubType == ResourceSubTypeEnum.BACKGROUND_SCREEN)
                {
                    if (!allStoryImages.Contains(resource.Id))
                    {
                        unusedResource.Add(resource.Id);
                    }
                }
            }
        }
        return unusedResource;
    }

    /// <summary>
    /// Same coverage as CheckStoryInCampaigns, but it adds to the given set, skips null chapters
    /// and logs nothing.
    /// </summary>
    private void AddChapters(HashSet<long> hashSet)
    {
        var chapters = DataService<long, MasterData>.Instance.GetAll<MasterChapter>();
        foreach (var chapter in chapters)
        {
            if (chapter != null)
            {
                AddStory(hashSet, chapter.OpeningConversation);
                AddStory(hashSet, chapter.OpeningConversationNormal);
                AddStory(hashSet, chapter.OpeningConversationHard);
                AddStory(hashSet, chapter.ClosingConversation);
                AddStory(hashSet, chapter.ClosingConversationNormal);
                AddStory(hashSet, chapter.ClosingConversationHard);
                AddListMission(hashSet, chapter.MissionsEasy);
                AddListMission(hashSet, chapter.MissionsNormal);
                AddListMission(hashSet, chapter.MissionsHard);
            }
        }
    }

    /// <summary>
    /// A null list adds nothing. Missing missions and null waves are skipped, and waves with WaveId
    /// of 0 or less are ignored, matching CheckMasterMissions.
    /// </summary>
    private void AddListMission(HashSet<long> hashSet, List<long> listMissionId)
    {
        if (listMissionId == null)
        {
            return;
        }
        foreach (var missionId in listMissionId)
        {
            var mission = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
            if (mission != null)
            {
                AddStory(hashSet, mission.OpeningConversation);
                AddStory(hashSet, mission.ClosingConversation);
                if (mission.Waves != null)
                {
                    foreach (var waveItem in mission.Waves)
                    {
                        if (waveItem != null && waveItem.WaveId > 0)
                        {
                            AddStory(hashSet, waveItem.Start);
                            AddStory(hashSet, waveItem.Opening);
                            AddStory(hashSet, waveItem.EnemyAppeared);
                            AddStory(hashSet, waveItem.Ending);
                            AddStory(hashSet, waveItem.Cleared);
                            AddStory(hashSet, waveItem.Cheer);
                            AddStory(hashSet, waveItem.Appeared);
                            AddStory(hashSet, waveItem.AfterCleared);
                        }
                    }
                }
            }
        }
    }


    private void AddDungeons(HashSet<long> hashSet)
    {
        hashSet.UnionWith(GetResourceOfDungeons());
    }

    /// <summary>
    /// Same rule as CheckStoryDocumentary: a story counts only with a nonzero ConditionId and a
    /// MissionId of 0. Here, null documentaries, lists and stories are skipped.
    /// </summary>
    private void AddDocumentaries(HashSet<long> hashSet)
    {
        var documentaries = DataService<long, MasterData>.Instance.GetAll<MasterDocumentary>();
        foreach (var documentary in documentaries)
        {
            if (documentary != null && documentary.UnlockStoryList != null)
            {
                foreach (var storyId in documentary.UnlockStoryList)
                {
                    var unlockStory = DataService<long, MasterData>.Instance.Get<MasterUnlockStory>(storyId);
                    if (unlockStory != null && unlockStory.StoryList != null)
                    {
                        foreach (var story in unlockStory.StoryList)
                        {
                            if (story != null && story.ConditionId != 0 && story.MissionId == 0)
                            {
                                AddStory(hashSet, story.StoryId);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null-tolerant version of CheckStoryTutorial: a missing setting adds nothing, and null story
    /// lists or keys are skipped.
    /// </summary>
    private void AddTutorial(HashSet<long> hashSet)
    {
        var settingTutorial = Service<TutorialService>.Instance.GetSetting();
        if (settingTutorial == null)
        {
            return;
        }

        if (settingTutorial.StoriesBeforeFirstBattle != null)
        {
            foreach (var story in settingTutorial.StoriesBeforeFirstBattle)
            {
                AddStory(hashSet, story);
            }
        }
        AddStory(hashSet, settingTutorial.StoryStartBattle);
        AddStory(hashSet, settingTutorial.StoryUseSkill);
        AddStory(hashSet, settingTutorial.StoryBeforeNickname);

        if (settingTutorial.StoriesBeforeSecondBattle != null)
        {
            foreach (var story in settingTutorial.StoriesBeforeSecondBattle)
            {
                AddStory(hashSet, story);
            }
        }

        AddStory(hashSet, settingTutorial.StorySecondBattle1);
        AddStory(hashSet, settingTutorial.StorySecondBattle2);
        AddStory(hashSet, settingTutorial.StorySecondBattle3);

        if (settingTutorial.StoriesAfterSecondBattle != null)
        {
            foreach (var story in settingTutorial.StoriesAfterSecondBattle)
            {
                AddStory(hashSet, story);
            }
        }
        AddStory(hashSet, settingTutorial.StoryHomePage);

        if (settingTutorial.StoryKeys != null)
        {
            foreach (var storyKey in settingTutorial.StoryKeys)
            {
                if (storyKey != null)
                {
                    AddStory(hashSet, storyKey.Story);
                }
            }
        }
    }

    /// <summary>
    /// Adds setting backgrounds as resource ids directly rather than through stories, and only when
    /// the subtype matches the list it came from.
    /// </summary>
    private void AddSettingScreen(HashSet<long> hashSet)
    {
        var settingScreen = Service<MasterSettingService>.Instance.SettingScreen;
        if (settingScreen == null)
        {
            return;
        }

        if (settingScreen.CharacterSettings != null)
        {
            foreach (var setting in settingScreen.CharacterSettings)
            {
                if (setting != null)
                {
                    var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(setting.Background);
                    if (resource != null && resource.ResourceSubType == ResourceSubTypeEnum.CHARACTER_SCREEN)
                    {
                        hashSet.Add(resource.Id);
                    }
                }
            }
        }

        if (settingScreen.ScreenSettings != null)
        {
            foreach (var setting in settingScreen.ScreenSettings)
            {
                if (setting != null)
                {
                    var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(setting.Background);
                    if (resource != null && resource.ResourceSubType == ResourceSubTypeEnum.BACKGROUND_SCREEN)
                    {
                        hashSet.Add(resource.Id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes the single raid setting record and adds the scenes of its EmptyStory.
    /// </summary>
    private void AddSettingRaid(HashSet<long> hashSet)
    {
        var setting = DataService<long, MasterData>.Instance.GetOne<MasterSettingRaid>();
        if (setting != null)
        {
            AddStory(hashSet, setting.EmptyStory);
        }
    }

    /// <summary>
    /// A story id with no record, or a story without scenes, adds nothing. Each scene found adds
    /// its four image ids, including zeros.
    /// </summary>
    private void AddStory(HashSet<long> hashSet, long storyId)
    {
        var storyData = DataService<long, MasterData>.Instance.Get<MasterStory>(storyId);
        if (storyData != null && storyData.Scenes != null)
        {
            foreach (var sceneId in storyData.Scenes)
            {
                var scene = DataService<long, MasterData>.Instance.Get<MasterStoryScene>(sceneId);
                if (scene != null)
                {
                    hashSet.Add(scene.Background);
                    hashSet.Add(scene.CoverImage);
                    hashSet.Add(scene.Character1Image);
                    hashSet.Add(scene.Character2Image);
                }
            }
        }
    }
    #endregion
}
