using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;

/// <summary>
/// The documentaries and the user's progress in their stories (UserUnlockStory), with the local
/// badges that count the stories unlocked but not yet viewed.
/// </summary>
public class DocumentaryService : Service<DocumentaryService>
{
    public DocumentaryService() { }

    private List<LocalBadgeNum> _localBadgeNums;

    public List<MasterDocumentary> GetListMissionDocumentary()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterDocumentary>().Where(x => x.Type == UnLockStoryType.MISSION).ToList();
    }

    /// <summary>
    /// The user's record of this unlock story; when there is none, a placeholder with every story
    /// locked and unviewed is stored in TempData and returned.
    /// </summary>
    public UserUnlockStory GetOrCreateUserUnlockStory(MasterUnlockStory master)
    {
        UserUnlockStory user = GetUserUnlockStory(master.Id);
        if (user == null)
        {
            user = new UserUnlockStory
            {
                Id = -1,
                MasterId = master.Id
            };
            user.CreateStoryList();
            Service<TempData>.Instance.PutFakeModel(user, null);
        }
        return user;
    }

    /// <summary>
    /// A documentary is unlocked once one story of its unlock stories is unlocked for the user.
    /// </summary>
    public bool CheckUnlockDocumentary(MasterDocumentary documentary)
    {
        return GetUserStories(documentary).Any(x => x.IsUnlocked);
    }

    public void InitLocalBadge()
    {
        _localBadgeNums = new List<LocalBadgeNum>
        {
            new LocalBadgeNum { Id = (long)BadgeNumType.DOCUMENTARY_MISSION, Type = (int)BadgeNumType.DOCUMENTARY_MISSION },
            new LocalBadgeNum { Id = (long)BadgeNumType.DOCUMENTARY_CHARACTER, Type = (int)BadgeNumType.DOCUMENTARY_CHARACTER },
            new LocalBadgeNum { Id = (long)BadgeNumType.DOCUMENTARY_ALL, Type = (int)BadgeNumType.DOCUMENTARY_ALL }
        };
        CountBadges();
        DataService<long, UserData>.Instance.PutList(_localBadgeNums, null);
    }

    /// <summary>
    /// Counts the badges again after the user's stories changed and tells their listeners.
    /// </summary>
    public void OnDataDocumentaryChange()
    {
        if (_localBadgeNums == null)
        {
            InitLocalBadge();
            return;
        }
        CountBadges();
        foreach (var badge in _localBadgeNums)
        {
            DataService<long, UserData>.Instance.NotifyPut(badge);
        }
    }

    private void CountBadges()
    {
        int mission = CountNewStories(UnLockStoryType.MISSION);
        int character = CountNewStories(UnLockStoryType.CHARACTER);
        foreach (var badge in _localBadgeNums)
        {
            var type = (BadgeNumType)badge.Type;
            if (type == BadgeNumType.DOCUMENTARY_MISSION)
            {
                badge.Number = mission;
            }
            else if (type == BadgeNumType.DOCUMENTARY_CHARACTER)
            {
                badge.Number = character;
            }
            else if (type == BadgeNumType.DOCUMENTARY_ALL)
            {
                badge.Number = mission + character;
            }
        }
    }

    private int CountNewStories(UnLockStoryType type)
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterDocumentary>()
            .Where(x => x.Type == type)
            .Sum(x => GetUserStories(x).Count(s => s.IsUnlocked && !s.IsViewed));
    }

    private UserUnlockStory GetUserUnlockStory(long masterId)
    {
        return Service<TempData>.Instance.GetAll<UserUnlockStory>().FirstOrDefault(x => x != null && x.MasterId == masterId);
    }

    private IEnumerable<UserStoryEmbedded> GetUserStories(MasterDocumentary documentary)
    {
        if (documentary.UnlockStoryList == null)
        {
            return Enumerable.Empty<UserStoryEmbedded>();
        }
        return documentary.UnlockStoryList
            .Select(GetUserUnlockStory)
            .Where(x => x != null && x.StoryList != null)
            .SelectMany(x => x.StoryList);
    }
}
