/*
 * Looks up story master records and decides whether a conversation is due to be shown. Scene lists
 * are fetched one id at a time through callbacks: each fetch starts only after the previous one
 * has answered, and results collect in a list shared across the recursive calls. The OnCheck
 * methods read a conversation id from a chapter, mission, dungeon or wave master record, then call
 * IsNewConversation. That method scans the stored UserConversation records for the same
 * conversation id, located id and screen type, and reports the conversation as new while no such
 * record exists. CloseConversation sends a request with status Done for that same triple.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class StoryService : Service<StoryService>
{
    public StoryService() { }

    /// <summary>
    /// Ids of zero or below return null without touching the data store.
    /// </summary>
    public MasterStory GetMasterById(long id)
    {
        if (id <= 0) return null;
        return DataService<long, MasterData>.Instance.Get<MasterStory>(id);
    }

    /// <summary>
    /// For a non-positive id the callback is still invoked, with null, so a caller waiting on it is
    /// not left hanging.
    /// </summary>
    public void GetSceneById(long id, Action<MasterStoryScene> onSuccess)
    {
        if (id <= 0)
        {
            onSuccess(null);
            return;
        }
        DataService<long, MasterData>.Instance.Get<MasterStoryScene>(id, onSuccess);
    }

    /// <summary>
    /// Copies the ids into a fresh queue, so the caller's list is not consumed by the recursive
    /// overload.
    /// </summary>
    public void GetListScene(List<long> listId, Action<List<MasterStoryScene>> onSuccess)
    {
        var list = new List<MasterStoryScene>();
        var queueId = new Queue<long>();
        foreach (long id in listId)
        {
            queueId.Enqueue(id);
        }

        GetListScene(queueId, list, onSuccess);
    }

    /// <summary>
    /// Takes one id per call and recurses from inside the fetch callback, so lookups run strictly
    /// in sequence and the result keeps the id order. Ids whose scene is not found are dropped
    /// rather than added as null. For example, ids [5, 6, 7] with no scene for 6 yield [scene 5,
    /// scene 7]. When the queue is empty the accumulated list is handed to onSuccess.
    /// </summary>
    public void GetListScene(Queue<long> queueId, List<MasterStoryScene> list, Action<List<MasterStoryScene>> onSuccess)
    {
        if (queueId.Count > 0)
        {
            var id = queueId.Dequeue();
            DataService<long, MasterData>.Instance.Get<MasterStoryScene>(id, delegate(MasterStoryScene obj)
            {
                if (obj != null) list.Add(obj);

                GetListScene(queueId, list, onSuccess);
            });
        }
        else
        {
            onSuccess(list);
        }
    }

    public void GetListSceneByListStoryId(List<long> listStoryId, Action<List<MasterStoryScene>> onSuccess)
    {
        var queueId = new Queue<long>();
        var listSceneFinal = new List<MasterStoryScene>();
        foreach (long id in listStoryId)
        {
            queueId.Enqueue(id);
        }

        GetListSceneByListStory(queueId, listSceneFinal, onSuccess);
    }

    /// <summary>
    /// Resolves each story synchronously, then waits for its scenes before moving to the next
    /// story, so scenes are appended grouped by story in queue order. A story id that resolves to
    /// null is skipped by recursing straight to the next id.
    /// </summary>
    public void GetListSceneByListStory(Queue<long> queueId, List<MasterStoryScene> listSceneFinal, Action<List<MasterStoryScene>> onSuccess)
    {
        if (queueId.Count > 0)
        {
            var id = queueId.Dequeue();
            var story = GetMasterById(id);
            if (story != null)
            {
                story.GetListScene(delegate(List<MasterStoryScene> listScene)
                {
                    listSceneFinal.AddRange(listScene);
                    GetListSceneByListStory(queueId, listSceneFinal, onSuccess);
                });
            }
            else
            {
                GetListSceneByListStory(queueId, listSceneFinal, onSuccess);
            }
        }
        else
        {
            onSuccess(listSceneFinal);
        }
    }

    public MasterStoryCharacter GetCharacterById(long id)
    {
        if (id <= 0) return null;
        return DataService<long, MasterData>.Instance.Get<MasterStoryCharacter>(id);
    }

    /// <summary>
    /// Only an id of exactly zero is ignored here; negative ids are still sent.
    /// </summary>
    public void UpdateUserConversition(long id, long locatedId, StoryScreenType screenType, EventStatusType status)
    {
        if (id == 0) return;
        var request = new ConversationRequest
        {
            ConversationId = id,
            LocatedId = locatedId,
            ScreenType = screenType,
            Status = status
        };
        request.RequestWithoutRetry();
    }

    /// <summary>
    /// Returns the first record whose conversation id, screen type and located id all match, or
    /// null when none does or when id is zero.
    /// </summary>
    public UserConversation GetUserConversationByQuery(long id, long locatedId, StoryScreenType screenType)
    {
        if (id == 0) return null;

        var listAll = GetAllUserConversation();

        foreach (UserConversation item in listAll)
        {
            if (item.ConversationId == id &&
                item.ScreenType == screenType &&
                item.LocatedId == locatedId)
            {
                return item;
            }
        }

        return null;
    }

    public List<UserConversation> GetAllUserConversation()
    {
        return DataService<long, UserData>.Instance.GetAll<UserConversation>();
    }

    /// <summary>
    /// The status of a matching record is not checked, so any stored record for the triple makes
    /// the conversation count as already seen. Id zero returns false, meaning "not new".
    /// </summary>
    public bool IsNewConversation(long id, long locatedId, StoryScreenType screenType)
    {
        if (id == 0) return false;

        UserConversation converstation = null;
        List<UserConversation> listAll = GetAllUserConversation();
        for (int i = 0; i < listAll.Count; i++)
        {
            UserConversation item = listAll[i];

            if (item.ConversationId == id &&
                item.ScreenType == screenType &&
                item.LocatedId == locatedId)
            {
                converstation = item;
                break;
            }
        }

        return converstation == null;
    }

    /// <summary>
    /// Difficulty modes 1, 2 and 3 pick the plain, Normal and Hard column. Any other mode leaves
    /// the id at zero, and the method returns false. The difficulty mode is passed as the located
    /// id, so each difficulty is tracked separately. For example, an opening check at mode 2 reads
    /// OpeningConversationNormal, say 55, and tests the triple (55, 2, Chapter). When that
    /// conversation has already been seen, the method returns false but conversationId still holds
    /// 55.
    /// </summary>
    public bool OnCheckChapter(long chapterId, long difficultyMode, bool isOpening, out long conversationId)
    {
        conversationId = 0;
        MasterChapter chapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterId);
        if (chapter == null) return false;

        if (isOpening)
        {
            switch (difficultyMode)
            {
                case 1:
                    conversationId = chapter.OpeningConversation;
                    break;
                case 2:
                    conversationId = chapter.OpeningConversationNormal;
                    break;
                case 3:
                    conversationId = chapter.OpeningConversationHard;
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (difficultyMode)
            {
                case 1:
                    conversationId = chapter.ClosingConversation;
                    break;
                case 2:
                    conversationId = chapter.ClosingConversationNormal;
                    break;
                case 3:
                    conversationId = chapter.ClosingConversationHard;
                    break;
                default:
                    break;
            }
        }

        if (conversationId != 0)
        {
            if (IsNewConversation(conversationId, difficultyMode, StoryScreenType.Chapter))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The mission id serves as the located id, so opening and closing conversations of one mission
    /// are told apart only by their conversation ids.
    /// </summary>
    public bool OnCheckMission(long missionId, bool isOpening, out long conversationId)
    {
        conversationId = 0;
        MasterMission mission = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
        if (mission == null) return false;

        if (isOpening)
        {
            conversationId = mission.OpeningConversation;
        }
        else
        {
            conversationId = mission.ClosingConversation;
        }

        if (conversationId != 0)
        {
            if (IsNewConversation(conversationId, missionId, StoryScreenType.Mission))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only the opening conversation is checked, keyed by the dungeon id.
    /// </summary>
    public bool OnCheckDungeonTop(long dungeonId, out long conversationId)
    {
        conversationId = 0;
        MasterDungeon dungeon = DataService<long, MasterData>.Instance.Get<MasterDungeon>(dungeonId);
        if (dungeon == null) return false;

        conversationId = dungeon.OpeningConversation;

        if (conversationId != 0)
        {
            if (IsNewConversation(conversationId, dungeonId, StoryScreenType.DungeonTop))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The wave's position in stage.Waves selects the StoryInWave at the same position. For
    /// example, Waves [10, 20, 30] with waveId 20 gives index 1, which reads StoryInWaves[1]. If
    /// StoryInWaves has fewer entries than that index needs, no entry is found and the method
    /// returns false.
    /// </summary>
    public bool OnCheckWaveDungeon(long dungeonStageId, long waveId, StoryInWaveType type, out long conversationId)
    {
        conversationId = 0;

        MasterDungeonStage stage = DataService<long, MasterData>.Instance.Get<MasterDungeonStage>(dungeonStageId);
        if (stage == null) return false;

        List<long> listWave = stage.Waves;
        if (listWave == null) return false;

        int indexWave = listWave.IndexOf(waveId);
        if (indexWave < 0) return false;

        List<StoryInWave> listStoryInWave = stage.StoryInWaves;
        if (listStoryInWave == null || listStoryInWave.Count == 0) return false;

        StoryInWave storyInWave = null;
        for (int i = 0; i < listStoryInWave.Count; i++)
        {
            if (indexWave == i)
            {
                storyInWave = listStoryInWave[i];
                break;
            }
        }

        if (storyInWave == null) return false;

        // Each case copies only a non-zero id, so an unset field leaves conversationId at zero and
        // the method returns false.
        switch (type)
        {
            case StoryInWaveType.Opening:
                if (storyInWave.Opening != 0)
                {
                    conversationId = storyInWave.Opening;
                }
                break;
            case StoryInWaveType.Start:
                if (storyInWave.Start != 0)
                {
                    conversationId = storyInWave.Start;
                }
                break;
            case StoryInWaveType.Appeared:
                if (storyInWave.Appeared != 0)
                {
                    conversationId = storyInWave.Appeared;
                }
                break;
            case StoryInWaveType.EnemyAppeared:
                if (storyInWave.EnemyAppeared != 0)
                {
                    conversationId = storyInWave.EnemyAppeared;
                }
                break;
            case StoryInWaveType.Cleared:
                if (storyInWave.Cleared != 0)
                {
                    conversationId = storyInWave.Cleared;
                }
                break;
            case StoryInWaveType.AfterCleared:
                if (storyInWave.AfterCleared != 0)
                {
                    conversationId = storyInWave.AfterCleared;
                }
                break;
            case StoryInWaveType.Ending:
                if (storyInWave.Ending != 0)
                {
                    conversationId = storyInWave.Ending;
                }
                break;
            case StoryInWaveType.Cheer:
                if (storyInWave.Cheer != 0)
                {
                    conversationId = storyInWave.Cheer;
                }
                break;
            default:
                break;
        }

        if (conversationId != 0)
        {
            // The record is keyed by wave id, not stage id, with the DungeonWave screen type.
            if (IsNewConversation(conversationId, waveId, StoryScreenType.DungeonWave))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Unlike the dungeon version, the wave is found by matching WaveItem.WaveId rather than by
    /// position, and the wave id becomes the located id under the Wave screen type.
    /// </summary>
    public bool OnCheckWave(long missionId, long waveId, StoryInWaveType type, out long conversationId)
    {
        conversationId = 0;
        MasterMission mission = DataService<long, MasterData>.Instance.Get<MasterMission>(missionId);
        if (mission == null) return false;

        WaveItem waveMaster = mission.Waves.FirstOrDefault(x => x.WaveId == waveId);

        if (waveMaster == null) return false;

        switch (type)
        {
            case StoryInWaveType.Opening:
                if (waveMaster.Opening != 0)
                {
                    conversationId = waveMaster.Opening;
                }
                break;
            case StoryInWaveType.Start:
                if (waveMaster.Start != 0)
                {
                    conversationId = waveMaster.Start;
                }
                break;
            case StoryInWaveType.Appeared:
                if (waveMaster.Appeared != 0)
                {
                    conversationId = waveMaster.Appeared;
                }
                break;
            case StoryInWaveType.EnemyAppeared:
                if (waveMaster.EnemyAppeared != 0)
                {
                    conversationId = waveMaster.EnemyAppeared; ;
                }
                break;
            case StoryInWaveType.Cleared:
                if (waveMaster.Cleared != 0)
                {
                    conversationId = waveMaster.Cleared;
                }
                break;
            case StoryInWaveType.AfterCleared:
                if (waveMaster.AfterCleared != 0)
                {
                    conversationId = waveMaster.AfterCleared;
                }
                break;
            case StoryInWaveType.Ending:
                if (waveMaster.Ending != 0)
                {
                    conversationId = waveMaster.Ending;
                }
                break;
            case StoryInWaveType.Cheer:
                if (waveMaster.Cheer != 0)
                {
                    conversationId = waveMaster.Cheer;
                }
                break;
            default:
                break;
        }

        if (conversationId != 0)
        {
            if (IsNewConversation(conversationId, waveId, StoryScreenType.Wave))
            {
                return true;
            }
        }

        return false;
    }

    public bool OnCheckWaveEnding()
    {
        return false;
    }

    /// <summary>
    /// Marks the conversation for this located id and screen type as Done.
    /// </summary>
    public void CloseConversation(long id, long locatedId, StoryScreenType type)
    {
        UpdateUserConversition(id, locatedId, type, EventStatusType.Done);
    }

    /// <summary>
    /// Null entries are skipped when collecting ids. DeleteList is still called with an empty list
    /// when there are no records, and onSuccess is left to it.
    /// </summary>
    public void OnResetAllConversation(Action onSuccess)
    {
        List<UserConversation> list = new List<UserConversation>();

        var userConversations = GetAllUserConversation();
        if (userConversations != null && userConversations.Count > 0)
        {
            foreach (var item in userConversations)
            {
                if (item == null)
                    continue;

                list.Add(item);
            }
        }

        DataService<long, UserData>.Instance.DeleteList<UserConversation>(list.Select(item => item.Id).ToList(), onSuccess);
    }

    /// <summary>
    /// Returns zero when the story is not found.
    /// </summary>
    public int CountScene(long storyId)
    {
        var storyMaster = DataService<long, MasterData>.Instance.Get<MasterStory>(storyId);
        return (storyMaster != null) ? storyMaster.Scenes.Count : 0;
    }
}
