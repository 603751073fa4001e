/*
 * Tracks quest progress on the client: it keeps lists of quest items that are cleared but whose
 * reward is not yet claimed, drives badge counters and a completion popup from them, and updates
 * or resets the player's stored progress. Quest definitions come from DataService<long,
 * MasterData> and the player's progress from DataService<long, UserData>. OnInit subscribes to
 * UserQuest changes and seeds the badge lists, so it must run before UpdateBadgeNum. Progress
 * enters through SaveQuestProcess and HandleQuestConditionTypeClear; reaching the required count
 * marks an item cleared, queues it for the popup and can advance quests whose condition is
 * clearing other quests. GetQuestCompleteData picks what to show, ClearQuestCompleteData moves
 * shown entries into a list that UpdateQuestShowAnim sends in a request, and ResetDataAllQuest
 * zeroes daily, weekly and monthly special-mission progress when their period has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;
using UnityEngine;

/// <summary>
/// All lists below are instance state shared by the handlers. The three pending lists feed the
/// popup, and the two ForBadgeNum lists feed badge counts. Entries in every list are matched by the
/// (QuestParentId, QuestItemId) pair.
/// </summary>
public class QuestService : Service<QuestService>
{
    #region Variables

    /// <summary>
    /// Newbie items that are cleared but unclaimed. An item is added only when
    /// GetQuestItemNewbieIndex returns 0 for it. GetQuestCompleteData reads this list and
    /// ClearQuestCompleteData empties it.
    /// </summary>
    private readonly List<QuestCompleteData> _questNewbieCompletes = new List<QuestCompleteData>();
    /// <summary>
    /// Special-mission items that reached their target, queued for the popup with no chain-index
    /// check.
    /// </summary>
    private readonly List<QuestCompleteData> _questSpCompletes = new List<QuestCompleteData>();
    /// <summary>
    /// Achievement items queued for the popup, added only when GetAchievementIndex returns 0 for
    /// them.
    /// </summary>
    private readonly List<QuestCompleteData> _questAchivementCompletes = new List<QuestCompleteData>();
    
    /// <summary>
    /// ClearQuestCompleteData moves entries here from the three pending lists. UpdateQuestShowAnim
    /// sends every entry held here. The only removal is by parent quest, when the last item of a
    /// quest is claimed.
    /// </summary>
    private readonly List<QuestCompleteData> _questAlreadyShows = new List<QuestCompleteData>();  // sau khi claim reward muon save lai

    /// <summary>
    /// De-duplicated set of special-mission items awaiting a reward claim; its Count becomes the
    /// QUEST_SPECIAL_DUNGEON badge. An entry leaves when its item turns ClearReceivedReward, or in
    /// ClearQuestCompleteData.
    /// </summary>
    private readonly List<QuestCompleteData> _questSpCompleteForBadgeNum = new List<QuestCompleteData>(); //bao gom ca badge nhiem vu, dung tam voi Daily, Monthly

    /// <summary>
    /// Same kind of set for achievement items that are the current step of their chain; its Count
    /// becomes the QUEST_ACHIEVEMENT badge.
    /// </summary>
    private readonly List<QuestCompleteData> _questAchivementCompleteForBadgeNum = new List<QuestCompleteData>(); //bao gom ca badge nhiem vu, dung tam voi Daily, Monthly

    /// <summary>
    /// Created in OnInit. UpdateBadgeNum changes these same objects in place, so calling it before
    /// OnInit fails on the null list.
    /// </summary>
    private List<LocalBadgeNum> localBadgeNums;
    
    /// <summary>
    /// Invoked by UpdateBadgeNum whenever the combined badge count is above zero.
    /// </summary>
    public System.Action RefreshDataAction;
    
    #endregion
    
    #region Overrides of Service

    protected override void OnInit()
    {
        // OnDataChange runs for each UserQuest change. The returned listener handle is kept so
        // that the release callback can unregister it.
        var listener = DataService<long, UserData>.Instance.OnDataChange<UserQuest>(OnDataChange);

        // Unregistering on release stops OnDataChange from running after the service is released.
        ExecuteOnRelease(() => { DataService<long, UserData>.Instance.RemoveListener(listener); });
        
        // Check & count quest complete:
        int questSpCompleteCount = CountQuestItemCompleteForSpMission();
        // Both counts also fill the two ForBadgeNum lists as a side effect, so the lists match
        // stored progress before any change event arrives.
        int questAchivementCompleteCount = CountQuestItemCompleteForAchievement();
        int questTotalCompleteCount = questSpCompleteCount + questAchivementCompleteCount;
        
        // Builds three badges with fixed Ids: special mission, achievement, and the sum of both.
        // PutList stores them, and UpdateBadgeNum later rewrites their Number in place.
        localBadgeNums = new List<LocalBadgeNum>()
        {
            new LocalBadgeNum(){ Id = 7, Type = BadgeNumType.QUEST_SPECIAL_DUNGEON.ToInt(), Number = questSpCompleteCount },
            new LocalBadgeNum(){ Id = 8, Type = BadgeNumType.QUEST_ACHIEVEMENT.ToInt(), Number = questAchivementCompleteCount },
            new LocalBadgeNum(){ Id = 9, Type = BadgeNumType.QUEST_ALL.ToInt(), Number = questTotalCompleteCount },
        };
        
        DataService<long, UserData>.Instance.PutList(localBadgeNums);
    }
    
    /// <summary>
    /// Recomputes each badge Number from the current ForBadgeNum list sizes, then notifies the data
    /// service of each updated badge. Example: 2 special-mission entries and 3 achievement entries
    /// give 2, 3 and 5.
    /// </summary>
    public void UpdateBadgeNum()
    {
        List<LocalBadgeNum> list= new List<LocalBadgeNum>();
        foreach (var badge in localBadgeNums)
        {
            var type = (BadgeNumType)badge.Type;
            if (type == BadgeNumType.QUEST_SPECIAL_DUNGEON)
            {
                badge.Number = _questSpCompleteForBadgeNum.Count;
                list.Add(badge);
            }
            else if (type == BadgeNumType.QUEST_ACHIEVEMENT)
            {
                badge.Number = _questAchivementCompleteForBadgeNum.Count;
                list.Add(badge);
            }
            else if (type == BadgeNumType.QUEST_ALL)
            {
                badge.Number = _questSpCompleteForBadgeNum.Count + _questAchivementCompleteForBadgeNum.Count;
                list.Add(badge);
                // RefreshDataAction runs inside this loop, before NotifyPut is called for any
                // badge.
                if (badge.Number > 0 && RefreshDataAction != null)
                {
                    RefreshDataAction();
                }
            }
        }
        
        // Only badges of the three handled types are notified; a badge of any other type in
        // localBadgeNums is skipped.
        foreach (var item in list)
        {
            DataService<long, UserData>.Instance.NotifyPut(item);
        }
        
    }

    /// <summary>
    /// Change handler for one UserQuest. It sorts each progress entry into the pending and badge
    /// lists by master quest type, then refreshes the badges. It returns early, without a badge
    /// update, when the quest or its master record is missing.
    /// </summary>
    public void OnDataChange(UserQuest userQuest)
    {
        if (userQuest == null)
        {
            return;
        }

        MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);
        if (masterQuest == null)
        {
            return;
        }

        // Check Quest:
        foreach (var questItem in userQuest.QuestItemsProgress)
        {
            // Items already marked IsShowAnim are skipped, so no popup is queued for them again.
            // They are also not added to the badge lists here.
            if (questItem.Status == QuestStatus.ClearNotReceivedReward && !questItem.IsShowAnim)
            {
                QuestCompleteData questData = new QuestCompleteData()
                {
                    QuestParentId = userQuest.QuestId,
                    QuestItemId = questItem.QuestItemId
                };

                // Quest types other than the three handled below are ignored.
                switch (masterQuest.Type)
                {
                    case QuestType.Newbie:
                        // A newbie item is queued only when no earlier newbie item is still
                        // unfinished, so the popup follows chain order.
                        if (GetQuestItemNewbieIndex(questData.QuestParentId, questData.QuestItemId) == 0)
                        {
                            _questNewbieCompletes.Add(questData);
                        }

                        break;
                    case QuestType.SPMission:
                        // The popup list takes every such event, while the badge list below keeps
                        // one entry per (parent, item) pair.
                        _questSpCompletes.Add(questData);
                        if (!_questSpCompleteForBadgeNum.Any(x =>
                            x.QuestParentId == userQuest.QuestId && x.QuestItemId == questItem.QuestItemId))
                        {
                            _questSpCompleteForBadgeNum.Add(questData);
                        }

                        break;
                    case QuestType.Achievement:
                        // An achievement item counts for both the popup and the badge only when it
                        // is the current step of its chain.
                        if (GetAchievementIndex(questData.QuestParentId, questData.QuestItemId) == 0)
                        {
                            _questAchivementCompletes.Add(questData);
                            if (!_questAchivementCompleteForBadgeNum.Any(x =>
                                x.QuestParentId == userQuest.QuestId && x.QuestItemId == questItem.QuestItemId))
                            {
                                _questAchivementCompleteForBadgeNum.Add(questData);
                            }
                        }

                        break;
                }
            }
            else if (questItem.Status == QuestStatus.ClearReceivedReward)
            {
                // A claimed reward removes the pair from the badge lists. Newbie quests have no
                // badge list, so they are not touched here.
                switch (masterQuest.Type)
                {
                    case QuestType.SPMission:
                        _questSpCompleteForBadgeNum.RemoveAll((x) =>
                            (x.QuestParentId == userQuest.QuestId && x.QuestItemId == questItem.QuestItemId));
                        break;
                    case QuestType.Achievement:
                        _questAchivementCompleteForBadgeNum.RemoveAll((x) =>
                            (x.QuestParentId == userQuest.QuestId && x.QuestItemId == questItem.QuestItemId));
                        break;
                }
            }
        }
        // Runs once per event, after all entries of the quest have been sorted.
        UpdateBadgeNum();
    }

    /// <summary>
    /// Groups _questAlreadyShows by user quest id and sends one QuestAnim per user quest, listing
    /// all its item ids and flagged isShowAnim. Example: entries (P1,a), (P1,b) and (P2,c) become
    /// two QuestAnim objects holding [a,b] and [c]. The list is not emptied here, so a later call
    /// sends the same entries again plus any new ones.
    /// </summary>
    public void UpdateQuestShowAnim()
    {
        List<QuestAnim> questAnims = new List<QuestAnim>();

        foreach (QuestCompleteData questData in _questAlreadyShows)
        {
            QuestAnim questAnim = new QuestAnim()
            {
                userQuestId = GetUserQuestId(questData.QuestParentId)
            };

            // When a group for this user quest already exists, the item id is added to it and no
            // new QuestAnim is created.
            if (IsQuestIdExisted(questAnims, questAnim.userQuestId))
            {
                foreach (QuestAnim item in questAnims)
                {
                    if (item.userQuestId == questAnim.userQuestId)
                    {
                        item.isShowAnim = true;
                        item.masterQuestItemIds.Add(questData.QuestItemId);
                    }
                }
            }
            else
            {
                questAnim.isShowAnim = true;
                questAnim.masterQuestItemIds.Add(questData.QuestItemId);
                questAnims.Add(questAnim);
            }
        }

        var request = new QuestShowAnimRequest()
        {
            quests = questAnims
        };

        request.SetDisableLoading(true);
        request.Request();
    }

    private bool IsQuestIdExisted(List<QuestAnim> questAnims, long userQuestId)
    {
        return questAnims.FirstOrDefault((x) => x.userQuestId == userQuestId) != null;
    }

    /// <summary>
    /// Maps a master quest id to the id of the first UserQuest record for it, or to 0 when the
    /// player has no record. In UpdateQuestShowAnim, all entries without a record therefore group
    /// under 0.
    /// </summary>
    public long GetUserQuestId(long questParentId)
    {
        var userQuest =
            DataService<long, UserData>.Instance.GetAll<UserQuest>().FirstOrDefault((x) => x.QuestId == questParentId);
        return (userQuest != null) ? userQuest.Id : 0;
    }
    
    /// <summary>
    /// Chooses what the completion popup shows next, in the priority order Newbie, special mission,
    /// achievement. Within the first non-empty list it prefers an entry still in
    /// ClearNotReceivedReward, and otherwise returns that list's first entry. So a non-empty newbie
    /// list hides the other two lists even if every newbie entry was claimed. Returns null only
    /// when all three lists are empty.
    /// </summary>
    public QuestCompleteData GetQuestCompleteData()
    {
        if (_questNewbieCompletes.Count > 0)
        {
            foreach (QuestCompleteData item in _questNewbieCompletes)
            {
                if (GetQuestItemStatus(item.QuestParentId, item.QuestItemId) == QuestStatus.ClearNotReceivedReward)
                {
                    return item;
                }
            }

            // Fallback when no newbie entry is still unclaimed: the oldest entry is returned even
            // though its reward was taken.
            return _questNewbieCompletes[0];
        }

        if (_questSpCompletes.Count > 0)
        {
            foreach (QuestCompleteData item in _questSpCompletes)
            {
                if (GetQuestItemStatus(item.QuestParentId, item.QuestItemId) == QuestStatus.ClearNotReceivedReward)
                {
                    return item;
                }
            }

            return _questSpCompletes[0];
        }

        if (_questAchivementCompletes.Count > 0)
        {
            foreach (QuestCompleteData item in _questAchivementCompletes)
            {
                if (GetQuestItemStatus(item.QuestParentId, item.QuestItemId) == QuestStatus.ClearNotReceivedReward)
                {
                    return item;
                }
            }

            return _questAchivementCompletes[0];
        }

        return null;
    }

    /// <summary>
    /// Called after the popup. It moves all pending entries into _questAlreadyShows, so
    /// GetQuestCompleteData returns null until new completions arrive, and then sends the
    /// show-animation update.
    /// </summary>
    public void ClearQuestCompleteData(QuestClaimRewardRequest questClaimRewardRequest = null)
    {
        _questAlreadyShows.AddRange(_questNewbieCompletes);
        _questNewbieCompletes.Clear();

        _questAlreadyShows.AddRange(_questSpCompletes);
        _questSpCompletes.Clear();

        _questAlreadyShows.AddRange(_questAchivementCompletes);
        _questAchivementCompletes.Clear();

        // Only a claim of the last item of a quest clears that quest's shown entries and removes
        // the item from the badge lists. A null request or any other claim skips this block.
        if (questClaimRewardRequest != null && questClaimRewardRequest.IsLastRepeatQuestItem())
        {
            UserQuest userQuest = DataService<long, UserData>.Instance.Get<UserQuest>(questClaimRewardRequest.UserQuestId);

            if (userQuest != null)
            {
                // Drops every shown entry of this parent quest, so the next UpdateQuestShowAnim no
                // longer lists its items.
                _questAlreadyShows.RemoveAll((x) => (x.QuestParentId == userQuest.QuestId));

                MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);
                // Newbie and other quest types have no badge entries to remove.
                switch (masterQuest.Type)
                {
                    case QuestType.SPMission:
                        _questSpCompleteForBadgeNum.RemoveAll((x) =>
                            (x.QuestParentId == userQuest.QuestId && x.QuestItemId == questClaimRewardRequest.QuestItemId));
                        break;
                    case QuestType.Achievement:
                        _questAchivementCompleteForBadgeNum.RemoveAll((x) =>
                            (x.QuestParentId == userQuest.QuestId && x.QuestItemId == questClaimRewardRequest.QuestItemId));
                        break;
                }
            }
        }

        // Runs on both paths, after the lists are updated, so the request reflects any removal
        // above.
        UpdateQuestShowAnim();
    }

    /// <summary>
    /// The current weekday from TimeHelper.GetDateTime(), as a QuestDay. Daily quest filters and
    /// daily resets compare against this value.
    /// </summary>
    public QuestDay GetCurrentDay()
    {
        return DayOfWeekToQuestDay(TimeHelper.GetDateTime().DayOfWeek);
    }

    /// <summary>
    /// Maps each weekday one to one. The default branch returns Monday for values outside the
    /// DayOfWeek range, such as a cast integer.
    /// </summary>
    public QuestDay DayOfWeekToQuestDay(DayOfWeek dayOfWeek)
    {
        switch (dayOfWeek)
        {
            case DayOfWeek.Sunday:
                return QuestDay.Sunday;
            case DayOfWeek.Monday:
                return QuestDay.Monday;
            case DayOfWeek.Tuesday:
                return QuestDay.Tuesday;
            case DayOfWeek.Wednesday:
                return QuestDay.Wednesday;
            case DayOfWeek.Thursday:
                return QuestDay.Thursday;
            case DayOfWeek.Friday:
                return QuestDay.Friday;
            case DayOfWeek.Saturday:
                return QuestDay.Saturday;
            default:
                return QuestDay.Monday;
        }
    }

    /// <summary>
    /// Required count for a quest item's condition. Collect uses CollectUnitNumber, DoSomething
    /// uses CompleteTime, and Other uses RequireNumberSuccess only for StrengthenNBattleFormation,
    /// otherwise 1. None falls through to 1. Any unlisted ConditionType throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public int GetConditionValueNumber(MasterQuestItem quest)
    {
        MasterQuestCondition questCondition =
            DataService<long, MasterData>.Instance.Get<MasterQuestCondition>(quest.Condition);

        switch (questCondition.ConditionType)
        {
            case QuestConditionType.None:
                break;
            case QuestConditionType.Collect:
                return questCondition.CollectUnitNumber;
            case QuestConditionType.DoSomething:
                return questCondition.CompleteTime;
            case QuestConditionType.Other:
                if (questCondition.OtherType == QuestOtherType.StrengthenNBattleFormation)
                {
                    return questCondition.RequireNumberSuccess;
                }

                return 1;
            default:
                throw new ArgumentOutOfRangeException();
        }

        return 1;
    }
    
    #region SPMission

    /// <summary>
    /// Items of special-mission daily quests whose Day equals the given day. Each item is tagged
    /// with its parent id by GetQuestsByCondition.
    /// </summary>
    public List<MasterQuestItem> GetQuestItemsForSpMissionDaily(QuestDay dayType)
    {
        var list = GetQuestsByCondition(quest =>
            quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Daily &&
             quest.Day == dayType);
        return list;
    }
    
    /// <summary>
    /// All weekly special-mission items, with no day filter.
    /// </summary>
    public List<MasterQuestItem> GetQuestItemsForSpMissionWeekly()
    {
        var list = GetQuestsByCondition(quest =>
            quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Weekly);

        return list;
    }

    public List<MasterQuestItem> GetQuestItemsForSpMissionMonthly()
    {
        var list = GetQuestsByCondition(quest =>
            quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Monthly);
        return list;
    }

    /// <summary>
    /// Returns only event quests whose start and end bracket the current timestamp, with both ends
    /// included.
    /// </summary>
    public List<MasterQuestItem> GetQuestItemsForSpMissionEvent()
    {
        var list = GetQuestsByCondition(quest => quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Event && CheckTimeExpired(quest.StartDate, quest.EndDate, TimeHelper.CurrentTimeStamp()));
        return list;
    }

    /// <summary>
    /// Expands each master quest that passes the filter into its items, in master-list order and
    /// then QuestItems order. Each item comes from Clone() with QuestParentId set, so callers can
    /// look up its status by the (parent, item) pair.
    /// </summary>
    private List<MasterQuestItem> GetQuestsByCondition(Func<MasterQuest, bool> condition)
    {
        List<MasterQuestItem> list = new List<MasterQuestItem>();
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        foreach (MasterQuest quest in masterQuests)
        {
            if (condition(quest))
            {
                foreach (long questItem in quest.QuestItems)
                {
                    MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                    MasterQuestItem clone = result.Clone();
                    clone.QuestParentId = quest.Id; // add id
                    list.Add(clone);
                }
            }
        }

        return list;
    }


    /// <summary>
    /// Returns the clear-all reward of the first master quest with the given special-mission type
    /// that is current. Daily needs Day to equal today, Event needs an active time window, and
    /// Weekly or Monthly take the first match. Returns null when no quest qualifies.
    /// </summary>
    public MasterReward GetClearAllRewardForSpMission(QuestSPMissionType spMissionType)
    {
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        foreach (MasterQuest quest in masterQuests)
        {
            if (spMissionType == QuestSPMissionType.Daily)
            {
                if (quest.SpMissionType == spMissionType)
                {
                    if (quest.Day == this.GetCurrentDay())
                    {
                        return quest.RewardClearAll;
                    }
                }
            }
            else
            {
                if (quest.SpMissionType == spMissionType)
                {
                    if (quest.SpMissionType == QuestSPMissionType.Event)
                    {
                        if (CheckTimeExpired(quest.StartDate, quest.EndDate, TimeHelper.CurrentTimeStamp()))
                        {
                            return quest.RewardClearAll;
                        }
                    }
                    else
                    {
                        return quest.RewardClearAll;
                    }
                }
            }
        }

        return null;
    }
    #endregion sp
    

    #region Newbie

    /// <summary>
    /// Item count of the first Newbie quest with this mode, or 0 when no such quest exists.
    /// </summary>
    public int CountQuestItemForNewbie(QuestMode mode)
    {
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        MasterQuest masterQuest =
            masterQuests.FirstOrDefault((x) => (x.Type == QuestType.Newbie && x.QuestMode == mode));
        return (masterQuest != null) ? masterQuest.QuestItems.Count : 0;
    }

    /// <summary>
    /// Counts claimed (ClearReceivedReward) items across all Newbie user quests of the mode;
    /// cleared but unclaimed items are not counted. With CountQuestItemForNewbie this gives a ratio
    /// such as 3 of 10.
    /// </summary>
    public int CountQuestItemCompleteForNewbie(QuestMode mode)
    {
        int countQuestNewbieComplete = 0;
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();

        foreach (var userQuest in userQuests)
        {
            MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);
            if (masterQuest != null && masterQuest.Type == QuestType.Newbie && masterQuest.QuestMode == mode)
            {
                foreach (UserQuestProcess questItem in userQuest.QuestItemsProgress)
                {
                    if (questItem.Status == QuestStatus.ClearReceivedReward)
                    {
                        ++countQuestNewbieComplete;
                    }
                }
            }
        }

        return countQuestNewbieComplete;
    }

    /// <summary>
    /// Adds each listed item that still awaits its reward to the special-mission badge set,
    /// skipping pairs already present. The items need QuestParentId set, as the getters in this
    /// class do.
    /// </summary>
    private void CheckAvailableQuestReward(List<MasterQuestItem> questItems)
    {
        foreach (MasterQuestItem questItem in questItems)
        {
            if (GetQuestItemStatus(questItem.QuestParentId, questItem.Id) == QuestStatus.ClearNotReceivedReward)
            {
                QuestCompleteData questData = new QuestCompleteData
                {
                    QuestParentId = questItem.QuestParentId,
                    QuestItemId = questItem.Id
                };

                bool isAdd = false;
                foreach (QuestCompleteData item in _questSpCompleteForBadgeNum)
                {
                    if (item.QuestParentId == questData.QuestParentId && item.QuestItemId == questData.QuestItemId)
                    {
                        isAdd = true;
                    }
                }

                if (!isAdd)
                {
                    _questSpCompleteForBadgeNum.Add(questData);
                }
            }
        }
    }

    #endregion

    #region Achievement

    /// <summary>
    /// Fills the special-mission badge set from stored progress for today's daily, weekly, monthly
    /// and active event items, matching each user quest to the items of its parent quest. Returns
    /// the set's total size, which also includes entries added earlier by OnDataChange.
    /// </summary>
    public int CountQuestItemCompleteForSpMission()
    {
        List<MasterQuestItem> questsDaily = GetQuestItemsForSpMissionDaily(GetCurrentDay());
        List<MasterQuestItem> questsWeekly = GetQuestItemsForSpMissionWeekly();
        List<MasterQuestItem> questsMonthly = GetQuestItemsForSpMissionMonthly();
        List<MasterQuestItem> questsEvent = GetQuestItemsForSpMissionEvent();
        
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();

        // Each user quest is compared with every listed item, so the cost grows with the number of
        // user quests times the number of items.
        foreach (var userQuest in userQuests)
        {
            foreach (MasterQuestItem questItem in questsDaily)
            {
                if (userQuest.QuestId == questItem.QuestParentId)
                {
                    CheckQuestCompleteDaily(userQuest, questItem);
                }
            }

            foreach (MasterQuestItem questItem in questsWeekly)
            {
                if (userQuest.QuestId == questItem.QuestParentId)
                {
                    CheckQuestCompleteDaily(userQuest, questItem);
                }
            }

            foreach (MasterQuestItem questItem in questsMonthly)
            {
                if (userQuest.QuestId == questItem.QuestParentId)
                {
                    CheckQuestCompleteDaily(userQuest, questItem);
                }
            }

            foreach (MasterQuestItem questItem in questsEvent)
            {
                if (userQuest.QuestId == questItem.QuestParentId)
                {
                    CheckQuestCompleteDaily(userQuest, questItem);
                }
            }
        }

        return _questSpCompleteForBadgeNum.Count;
    }

    /// <summary>
    /// Verify se userQuestId hợp lệ tồn tại
    /// hàm này fix lỗi visual mode dungeon sp
    /// </summary>
    /// <param name="userQuest"></param>
    /// <param name="questItemFound"></param>
    public void CheckQuestCompleteDaily(UserQuest userQuest, MasterQuestItem questItemFound)
    {
        // Adds the progress entry for questItemFound to the special-mission badge set when it is
        // cleared but unclaimed. It does nothing when the master quest is missing or is not
        // SPMission, and it never adds a pair twice.
        MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);

        //Verify Quest is type sp for badge count
        if (masterQuest != null && masterQuest.Type == QuestType.SPMission)
        {
            foreach (UserQuestProcess questItem in userQuest.QuestItemsProgress)
            {
                if (questItem.QuestItemId == questItemFound.Id && questItem.Status == QuestStatus.ClearNotReceivedReward)
                {
                    QuestCompleteData questData = new QuestCompleteData()
                    {
                        QuestParentId = userQuest.QuestId,
                        QuestItemId = questItem.QuestItemId
                    };

                    // isAdd becomes true when the pair is already in the set, which blocks a
                    // second copy.
                    bool isAdd = false;
                    foreach (QuestCompleteData item in _questSpCompleteForBadgeNum)
                    {
                        if (item.QuestParentId == questData.QuestParentId && item.QuestItemId == questData.QuestItemId)
                        {
                            isAdd = true;
                        }
                    }

                    if (!isAdd)
                    {
                        _questSpCompleteForBadgeNum.Add(questData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ham luu lai questItemId cua achievement -> Phuc vu cho bada khi login vao game
    /// </summary>
    /// <returns></returns>
    public int CountQuestItemCompleteForAchievement()
    {
        // Fills the achievement badge set from stored progress. An achievement item is added once
        // per pair when it is cleared but unclaimed and GetAchievementIndex returns 0 for it.
        // Returns the set's total size.
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();

        foreach (var userQuest in userQuests)
        {
            MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);

            if (masterQuest != null && masterQuest.Type == QuestType.Achievement)
            {
                foreach (var questItem in userQuest.QuestItemsProgress)
                {
                    if (questItem.Status == QuestStatus.ClearNotReceivedReward)
                    {
                        QuestCompleteData questData = new QuestCompleteData()
                        {
                            QuestParentId = userQuest.QuestId,
                            QuestItemId = questItem.QuestItemId
                        };

                        bool isAdd = false;

                        // A cleared item that follows an unfinished item of the same quest gets a
                        // non-zero index, so it is not counted toward the badge.
                        if (GetAchievementIndex(questData.QuestParentId, questData.QuestItemId) == 0)
                        {
                            foreach (QuestCompleteData item in _questAchivementCompleteForBadgeNum)
                            {
                                if (item.QuestParentId == questData.QuestParentId &&
                                    item.QuestItemId == questData.QuestItemId)
                                {
                                    isAdd = true;
                                }
                            }

                            if (!isAdd)
                            {
                                _questAchivementCompleteForBadgeNum.Add(questData);
                            }
                        }
                    }
                }
            }
        }

        return _questAchivementCompleteForBadgeNum.Count;
    }

    #endregion
    
    /// <summary>
    /// Collects all Newbie items grouped by mode (Easy, then Normal, then Hard, each in master
    /// order) and returns new clones of those whose reward is not yet claimed. With isGetAll false
    /// it returns at most one item, the first unclaimed one. An empty result means every newbie
    /// item is claimed or none exist.
    /// </summary>
    public List<MasterQuestItem> GetQuestItemsForNewbie(bool isGetAll = false)
    {
        List<MasterQuestItem> list = new List<MasterQuestItem>();
        List<MasterQuestItem> questEasy = new List<MasterQuestItem>();
        List<MasterQuestItem> questNormal = new List<MasterQuestItem>();
        List<MasterQuestItem> questHard = new List<MasterQuestItem>();

        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();

        var allQuestNewBie = new List<MasterQuestItem>();

        foreach (MasterQuest quest in masterQuests)
        {
            if (quest.Type == QuestType.Newbie && quest.QuestMode == QuestMode.Easy)
            {
                foreach (long questItem in quest.QuestItems)
                {
                    MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                    MasterQuestItem clone = result.Clone();
                    clone.QuestParentId = quest.Id; // add id
                    questEasy.Add(clone);
                }
            }
        
            if (quest.Type == QuestType.Newbie && quest.QuestMode == QuestMode.Normal)
            {
                foreach (long questItem in quest.QuestItems)
                {
                    MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                    MasterQuestItem clone = result.Clone();
                    clone.QuestParentId = quest.Id; // add id
                    questNormal.Add(clone);
                }
            }
        
            if (quest.Type == QuestType.Newbie && quest.QuestMode == QuestMode.Hard)
            {
                foreach (long questItem in quest.QuestItems)
                {
                    MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                    MasterQuestItem clone = result.Clone();
                    clone.QuestParentId = quest.Id; // add id
                    questHard.Add(clone);
                }
            }
        }
        
        // This concatenation sets the chain order that GetQuestItemNewbieIndex counts along.
        allQuestNewBie.AddRange(questEasy);
        allQuestNewBie.AddRange(questNormal);
        allQuestNewBie.AddRange(questHard);
        
        foreach (MasterQuestItem questItem in allQuestNewBie)
        {
            QuestStatus questStatus = GetQuestItemStatus(questItem.QuestParentId, questItem.Id);
            if (questStatus != QuestStatus.ClearReceivedReward)
            {
                MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem.Id);
                MasterQuestItem clone = result.Clone();
                clone.QuestParentId = questItem.QuestParentId; // add id
                list.Add(clone);
                if (!isGetAll)
                {
                    return list;
                }
            }
        }

        return list;
    }

    /// <summary>
    /// With isGetAll true, returns every item of every achievement quest. Otherwise it returns one
    /// item per achievement quest: the first whose reward is not claimed. Example: for items A, B
    /// and C with A claimed, it yields B. A fully claimed quest yields nothing.
    /// </summary>
    public List<MasterQuestItem> GetQuestItemsForAchievement(bool isGetAll = false)
    {
        List<MasterQuestItem> list = new List<MasterQuestItem>();
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        if (isGetAll)
        {
            foreach (MasterQuest quest in masterQuests)
            {
                if (quest.Type == QuestType.Achievement)
                {
                    foreach (long questItem in quest.QuestItems)
                    {
                        MasterQuestItem result =
                            DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                        MasterQuestItem clone = result.Clone();
                        clone.QuestParentId = quest.Id; // add id
                        list.Add(clone);
                    }
                }
            }

            return list;
        }

        foreach (MasterQuest quest in masterQuests)
        {
            if (quest.Type == QuestType.Achievement)
            {
                foreach (long questItem in quest.QuestItems)
                {
                    QuestStatus questStatus = GetQuestItemStatus(quest.Id, questItem);
                    
                    if (questStatus != QuestStatus.ClearReceivedReward)
                    {
                        MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                        MasterQuestItem clone = result.Clone();
                        clone.QuestParentId = quest.Id; // add id
                        list.Add(clone);
                        break;
                    }
                }
            }
        }

        return list;
    }
    
    /// <summary>
    /// Same one-per-quest selection as the non-isGetAll path above, limited to quests of the given
    /// AchievementCategory.
    /// </summary>
    public List<MasterQuestItem> GetQuestItemsForAchievement(QuestAchievementCategory category)
    {
        List<MasterQuestItem> list = new List<MasterQuestItem>();
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        
        foreach (MasterQuest quest in masterQuests)
        {
            if (quest.Type == QuestType.Achievement)
            {
                foreach (long questItem in quest.QuestItems)
                {
                    // This category test sits inside the item loop but depends only on the quest,
                    // so a quest of another category adds nothing.
                    if (quest.AchievementCategory == category)
                    {
                        QuestStatus questStatus = GetQuestItemStatus(quest.Id, questItem);
                        
                        if (questStatus != QuestStatus.ClearReceivedReward)
                        {
                            MasterQuestItem result = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);
                            MasterQuestItem clone = result.Clone();
                            clone.QuestParentId = quest.Id; // add id
                            list.Add(clone);
                            break;
                        }
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// First Newbie quest, in user-quest order, whose items are all claimed and whose clear-all
    /// reward is not yet claimed; null when there is none.
    /// </summary>
    public MasterQuest GetCurrentClearAllQuestNewbie()
    {
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();

        foreach (var userQuest in userQuests)
        {
            MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);
            if (masterQuest != null && masterQuest.Type == QuestType.Newbie && CheckQuestQuestCanRecieveRewardClearAll(masterQuest) &&  userQuest.QuestParentStatus != QuestStatus.ClearReceivedReward)
            {
                return masterQuest;
            }
        }

        return null;
    }

    /// <summary>
    /// Progress of the first matching entry in the first user quest for the parent id. Returns 0
    /// when no record or entry exists, which callers cannot tell apart from real zero progress.
    /// </summary>
    public int GetQuestItemProgress(long questParentId, long questItemId)
    {
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();

        foreach (var userQuest in userQuests)
        {
            if (questParentId == userQuest.QuestId)
            {
                foreach (var questItem in userQuest.QuestItemsProgress)
                {
                    if (questItem.QuestItemId == questItemId)
                    {
                        return questItem.Progress;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Status lookup by (parent quest id, item id), used throughout this class. An item with no
    /// user quest or no progress entry reads as None, which the chain-index and selection code
    /// treat as unfinished.
    /// </summary>
    public QuestStatus GetQuestItemStatus(long questParentId, long questItemId)
    {
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();
        foreach (var userQuest in userQuests)
        {
            if (questParentId == userQuest.QuestId)
            {
                foreach (var questItem in userQuest.QuestItemsProgress)
                {
                    if (questItem.QuestItemId == questItemId)
                    {
                        return questItem.Status;
                    }
                }
            }
        }

        return QuestStatus.None;
    }

    /// <summary>
    /// Builds a UserQuest with Id -1 that holds one progress entry per master item. The item named
    /// by questItemId gets numProcessAditional and every other item gets 0. Example: a required
    /// count of 5 with numProcessAditional 3 gives Processing; with 5 it gives
    /// ClearNotReceivedReward.
    /// </summary>
    public void CreateUserQuestEmpty(MasterQuest quest, long questParentId, long questItemId, int numProcessAditional)
    {
        UserQuest userQuest = new UserQuest()
        {
            Id = -1,
            QuestId = quest.Id,
            QuestParentStatus = QuestStatus.None,
            QuestItemsProgress = new List<UserQuestProcess>()
        };

        foreach (long questItem in quest.QuestItems)
        {
            MasterQuestItem questItemMaster = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questItem);

            UserQuestProcess process = new UserQuestProcess()
            {
                QuestItemId = questItem,
                Progress = (questItemId == questItem) ? numProcessAditional : 0
            };

            // An item whose required count is 0 counts as cleared with 0 progress.
            int numRequire = GetConditionValueNumber(questItemMaster);

            if (process.Progress < numRequire)
            {
                process.Status = QuestStatus.Processing;
            }
            else
            {
                process.Status = QuestStatus.ClearNotReceivedReward;

                // Queues a completion for the popup by quest type, using the passed questParentId
                // and questItemId. An unlisted quest type throws.
                switch (quest.Type)
                {
                    case QuestType.None:
                        break;
                    case QuestType.Newbie:

                        if (GetQuestItemNewbieIndex(questParentId, questItemId) == 0)
                        {
                            _questNewbieCompletes.Add(new QuestCompleteData(questParentId, questItemId));
                        }

                        break;
                    case QuestType.SPMission:
                        _questSpCompletes.Add(new QuestCompleteData(questParentId, questItemId));
                        break;
                    case QuestType.Achievement:

                        if (GetAchievementIndex(questParentId, questItemId) == 0)
                        {
                            _questAchivementCompletes.Add(new QuestCompleteData(questParentId, questItemId));
                        }

                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Clearing a special-mission item advances quests whose condition is clearing
                // daily, weekly, monthly or event quests. That call can save progress and clear
                // further items in turn.
                switch (quest.SpMissionType)
                {
                    case QuestSPMissionType.None:
                        break;
                    case QuestSPMissionType.Daily:
                        HandleQuestConditionTypeClear(QuestClearType.DailyQuest, 1);
                        break;
                    case QuestSPMissionType.Weekly:
                        HandleQuestConditionTypeClear(QuestClearType.WeeklyQuest, 1);
                        break;
                    case QuestSPMissionType.Monthly:
                        HandleQuestConditionTypeClear(QuestClearType.MonthlyQuest, 1);
                        break;
                    case QuestSPMissionType.Event:
                        HandleQuestConditionTypeClear(QuestClearType.EventQuest, 1);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            userQuest.QuestItemsProgress.Add(process);
        }
    }

    /// <summary>
    /// Position of an item in the newbie chain, counting only items still unfinished (None or
    /// Processing) ahead of it. Claimed items are absent from the list, and cleared-but-unclaimed
    /// items are passed over. Example: with B cleared-unclaimed, C processing and then target D,
    /// the result is 1; for target C it is 0. An item not found returns the number of unfinished
    /// items.
    /// </summary>
    public int GetQuestItemNewbieIndex(long questParentId, long questItemId)
    {
        int index = 0;
        List<MasterQuestItem> mQuestItemNewbie = GetQuestItemsForNewbie(true);
        foreach (var VARIABLE in mQuestItemNewbie)
        {
            var questStatus = GetQuestItemStatus(VARIABLE.QuestParentId, VARIABLE.Id);
            if (questStatus != QuestStatus.ClearNotReceivedReward &&
                questStatus != QuestStatus.ClearReceivedReward)
            {
                if (VARIABLE.QuestParentId == questParentId && VARIABLE.Id == questItemId)
                {
                    return index;
                }

                index++;
            }
            else
            {
                if (VARIABLE.QuestParentId == questParentId && VARIABLE.Id == questItemId)
                {
                    return index;
                }
            }
        }

        return index;
    }
    
    /// <summary>
    /// Same counting as GetQuestItemNewbieIndex, but per achievement quest: the index restarts at 0
    /// for each achievement quest, and claimed items stay in the walk as cleared. A result of 0
    /// means no earlier item of the same quest is unfinished. When the pair is not found, the count
    /// from the last achievement quest walked is returned.
    /// </summary>
    private int GetAchievementIndex(long questParentId, long questItemId)
    {
        int index = 0;
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        foreach (MasterQuest quest in masterQuests)
        {
            if (quest.Type == QuestType.Achievement)
            {
                index = 0;
                foreach (long item in quest.QuestItems)
                {
                    QuestStatus questStatus = GetQuestItemStatus(quest.Id, item);
                    if (questStatus != QuestStatus.ClearNotReceivedReward &&
                        questStatus != QuestStatus.ClearReceivedReward)
                    {
                        if (quest.Id == questParentId && item == questItemId)
                        {
                            return index;
                        }

                        index++;
                    }
                    else
                    {
                        if (quest.Id == questParentId && item == questItemId)
                        {
                            return index;
                        }
                    }
                }
            }
        }

        return index;
    }

    /// <summary>
    /// Adds numProcessAditional to an item's stored progress. When progress first reaches
    /// numProcessMax, it marks the item ClearNotReceivedReward, queues the popup entry and triggers
    /// the clear cascade. Example: progress 4, max 5, add 3 gives 7 and clears the item. Progress
    /// is not capped.
    /// </summary>
    public void SaveQuestProcess(long questParentId, long questItemId, int numProcessAditional, int numProcessMax)
    {
        MasterQuest quest = DataService<long, MasterData>.Instance.Get<MasterQuest>(questParentId);
        UserQuest userQuest =
            DataService<long, UserData>.Instance.GetAll<UserQuest>().FirstOrDefault((x) => x.QuestId == questParentId);

        if (userQuest != null)
        {
            bool isExisted = false;

            foreach (UserQuestProcess process in userQuest.QuestItemsProgress)
            {
                if (process.QuestItemId == questItemId)
                {
                    isExisted = true;

                    // This guard blocks both further progress and a repeated completion once an
                    // item is at or above max.
                    if (process.Progress < numProcessMax)
                    {
                        process.Progress += numProcessAditional;
                        if (process.Progress >= numProcessMax)
                        {
                            // trước đó check nếu này là newbie có item mới được add -> add model.
                            switch (quest.Type)
                            {
                                case QuestType.None:
                                    break;
                                case QuestType.Newbie:
                                
                                    // The index check runs while the item's status is still
                                    // unchanged. It returns the same result either way, because
                                    // the target never adds to its own index.
                                    if (GetQuestItemNewbieIndex(questParentId, questItemId) == 0)
                                    {
                                        _questNewbieCompletes.Add(new QuestCompleteData(questParentId, questItemId));
                                    }
                                
                                    break;
                                case QuestType.SPMission:
                                    _questSpCompletes.Add(new QuestCompleteData(questParentId, questItemId));
                                    break;
                                case QuestType.Achievement:
                                
                                    if (GetAchievementIndex(questParentId, questItemId) == 0)
                                    {
                                        _questAchivementCompletes.Add(new QuestCompleteData(questParentId, questItemId));
                                    }
                                
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            process.Status = QuestStatus.ClearNotReceivedReward;
                            switch (quest.SpMissionType)
                            {
                                case QuestSPMissionType.None:
                                    break;
                                case QuestSPMissionType.Daily:
                                    HandleQuestConditionTypeClear(QuestClearType.DailyQuest, 1);
                                    break;
                                case QuestSPMissionType.Weekly:
                                    HandleQuestConditionTypeClear(QuestClearType.WeeklyQuest, 1);
                                    break;
                                case QuestSPMissionType.Monthly:
                                    HandleQuestConditionTypeClear(QuestClearType.MonthlyQuest, 1);
                                    break;
                                case QuestSPMissionType.Event:
                                    HandleQuestConditionTypeClear(QuestClearType.EventQuest, 1);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                    }
                }
            }

            // An item with no progress entry yet is added with status None, or cleared when this
            // first save already reaches the max.
            if (!isExisted)
            {
                UserQuestProcess process = new UserQuestProcess()
                {
                    QuestItemId = questItemId,
                    Progress = numProcessAditional,
                    Status = numProcessAditional >= numProcessMax ? QuestStatus.ClearNotReceivedReward : QuestStatus.None
                };

                userQuest.QuestItemsProgress.Add(process);
            }
        }
        else
        {
            // With no user quest for the parent, a new one is built from the master definition.
            CreateUserQuestEmpty(quest, questParentId, questItemId, numProcessAditional);
        }
    }

    /// <summary>
    /// Sets an item's progress to 0 and its status to Processing, but only for entries with
    /// non-zero progress and a status other than None; claimed items are reset too. With no user
    /// quest, it builds an empty one with zero progress.
    /// </summary>
    public void ResetQuest(long questParentId, long questItemId)
    {
        MasterQuest quest = DataService<long, MasterData>.Instance.Get<MasterQuest>(questParentId);
        UserQuest userQuest =
            DataService<long, UserData>.Instance.GetAll<UserQuest>().FirstOrDefault((x) => x.QuestId == questParentId);

        if (userQuest != null)
        {
            foreach (UserQuestProcess process in userQuest.QuestItemsProgress)
            {
                // Entries with progress 0 or status None are left unchanged, so a fresh entry
                // keeps None instead of becoming Processing.
                if (process.QuestItemId == questItemId && process.Progress != 0 && process.Status != QuestStatus.None)
                {
                    process.Progress = 0;
                    process.Status = QuestStatus.Processing;
                }
            }
        }
        else
        {
            CreateUserQuestEmpty(quest, questParentId, questItemId, 0);
        }
    }

    /// <summary>
    /// Check quest event for quest id
    /// </summary>
    /// <param name="startDate"></param>
    /// <param name="endDate"></param>
    /// <param name="current"></param>
    /// <returns></returns>
    private bool CheckTimeExpired(long startDate, long endDate, long current)
    {
        // True while current lies inside [startDate, endDate], with both ends included. Example:
        // start 100 and end 200 give true at 100 and at 200, and false at 201.
        if (current >= startDate && current <= endDate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Special-mission items for the current periods are always included in full; isGetAll affects
    /// only the newbie and achievement parts.
    /// </summary>
    public List<MasterQuestItem> GetAllQuest(bool isGetAll = false)
    {
        List<MasterQuestItem> list = new List<MasterQuestItem>();
        list.AddRange(GetAllQuestSpMission());
        list.AddRange(GetQuestItemsForNewbie(isGetAll));
        list.AddRange(GetQuestItemsForAchievement(isGetAll));

        return list;
    }

    public List<MasterQuestItem> GetAllQuestSpMission()
    {
        List<MasterQuestItem> list = new List<MasterQuestItem>();
        list.AddRange(GetQuestItemsForSpMissionDaily(this.GetCurrentDay()));
        list.AddRange(GetQuestItemsForSpMissionWeekly());
        list.AddRange(GetQuestItemsForSpMissionMonthly());
        list.AddRange(GetQuestItemsForSpMissionEvent());
        return list;
    }

    /// <summary>
    /// Summarises the newbie track. It returns Processing when a clear-all reward is waiting, or
    /// when the current step is unfinished or claimed. It returns ClearNotReceivedReward when the
    /// current step awaits its reward, and None when no unclaimed newbie item remains.
    /// </summary>
    public QuestStatus GetStatusCurrentQuestNewbie()
    {
        MasterQuest masterQuest = GetCurrentClearAllQuestNewbie();
        if (masterQuest != null)
        {
            return QuestStatus.Processing;
        }
        List<MasterQuestItem> mQuestItemNewbie = GetQuestItemsForNewbie();

        if (mQuestItemNewbie.Count > 0)
        {
            // Only the first unclaimed newbie item is inspected, since GetQuestItemsForNewbie
            // without isGetAll returns at most one.
            QuestStatus questStatus = GetQuestItemStatus(mQuestItemNewbie[0].QuestParentId, mQuestItemNewbie[0].Id);
            switch (questStatus)
            {
                case QuestStatus.ClearReceivedReward:
                    return QuestStatus.Processing;
                case QuestStatus.ClearNotReceivedReward:
                    return QuestStatus.ClearNotReceivedReward;
                case QuestStatus.Processing:
                case QuestStatus.None:
                    return QuestStatus.Processing;
                default:
                    return QuestStatus.Processing;
            }
        }

        return QuestStatus.None;
    }


    /// <summary>
    /// Advances every item whose condition is DoSomething/Clear with this clearType by
    /// numberPlayed. The target is CompleteTime, or 1 when CompleteTime is 0 or less, so such an
    /// item clears on its first save.
    /// </summary>
    public void HandleQuestConditionTypeClear(QuestClearType clearType, int numberPlayed = 1)
    {
        // The list includes claimed newbie and achievement items. SaveQuestProcess leaves any item
        // already at or above its target unchanged.
        List<MasterQuestItem> allQuests = GetAllQuest(true);
        foreach (var quest in allQuests)
        {
            MasterQuestCondition questCondition =
                DataService<long, MasterData>.Instance.Get<MasterQuestCondition>(quest.Condition);
            if (questCondition.ConditionType == QuestConditionType.DoSomething &&
                questCondition.DoSomethingType == QuestDoSomethingType.Clear && questCondition.ClearType == clearType)
            {
                SaveQuestProcess(quest.QuestParentId, quest.Id, numberPlayed,
                    questCondition.CompleteTime <= 0 ? 1 : questCondition.CompleteTime);
            }
        }
    }

    /// <summary>
    /// True when questItemId is the last id in the master item list of the quest behind
    /// userQuestId. An unknown user quest or an empty list gives false.
    /// </summary>
    public bool IsLastRepeatQuestItem(long userQuestId, long questItemId)
    {
        List<long> questItems = GetQuestItems(userQuestId);
        int questItemCount = questItems.Count;

        if (questItemCount > 0)
        {
            if (questItems[questItemCount - 1] == questItemId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Item ids of the master quest linked to the user quest. The master quest's own list is
    /// returned, or a new empty list when the user quest, the master quest or the list is missing.
    /// </summary>
    private List<long> GetQuestItems(long userQuestId)
    {
        UserQuest userQuest = DataService<long, UserData>.Instance.Get<UserQuest>(userQuestId);
        if (userQuest != null)
        {
            MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(userQuest.QuestId);
            if (masterQuest != null && masterQuest.QuestItems != null)
            {
                return masterQuest.QuestItems;
            }
        }

        return new List<long>();
    }

    /// <summary>
    /// The daily reset runs on every call. The weekly reset runs when at least 7 days' worth of
    /// TimeUtil.MilisecondInDay has passed since the stored week stamp. The monthly reset runs when
    /// the calendar month or year differs from the stored month stamp. Each period's stamp is saved
    /// through UserInfoService only after its reset.
    /// </summary>
    public void ResetDataAllQuest()
    {
        long currentDateTimeLocal = TimeHelper.CurrentTimeStamp();

        ResetDataUserQuestDaily();

        long weekTimeStampSaveLocal = Service<UserInfoService>.Instance.UserInfo.QuestWeekResetTimeStamp;
        long miliSecondsSubtractWeek = currentDateTimeLocal - weekTimeStampSaveLocal;
        if (miliSecondsSubtractWeek >= 7 * TimeUtil.MilisecondInDay)
        {
            ResetDataUserQuestWeekly();

            // The stored week stamp comes from GetStartOfWeek with Sunday rather than from the
            // current time, so the next 7-day window is measured from that point.
            weekTimeStampSaveLocal = TimeHelper.ConvertDateTimeToMiliseconds(TimeHelper.GetStartOfWeek(TimeHelper.GetDateTime(), DayOfWeek.Sunday));
            Service<UserInfoService>.Instance.UpdateWeekTimeStamp(weekTimeStampSaveLocal);
        }

        long monthTimeStampSaveLocal = Service<UserInfoService>.Instance.UserInfo.QuestMonthResetTimeStamp;
        int monthReset = TimeHelper.ConvertMilisecondToDayTime(monthTimeStampSaveLocal).Month;
        int yearReset = TimeHelper.ConvertMilisecondToDayTime(monthTimeStampSaveLocal).Year;

        int monthCurrent = TimeHelper.ConvertMilisecondToDayTime(currentDateTimeLocal).Month;
        int yearCurrent = TimeHelper.ConvertMilisecondToDayTime(currentDateTimeLocal).Year;

        // Comparing the year too means a stamp from the same month of an earlier year also
        // triggers a reset.
        if (monthCurrent != monthReset || yearCurrent != yearReset)
        {
            ResetDataUserQuestMonthly();

            // Any moment within the month works here, because only month and year are compared on
            // the next call.
            monthTimeStampSaveLocal = TimeHelper.CurrentTimeStamp();
            Service<UserInfoService>.Instance.UpdateMonthTimeStamp(monthTimeStampSaveLocal);
        }
    }

    /// <summary>
    /// Resets daily special missions for every day except today. Today's progress survives repeated
    /// calls, and another day's quest starts from zero when its day comes.
    /// </summary>
    public void ResetDataUserQuestDaily()
    {
        ResetQuestCondition(quest =>
            quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Daily &&
            quest.Day != GetCurrentDay());
    }

    /// <summary>
    /// Resets every item of every master quest accepted by the filter, through ResetQuest.
    /// </summary>
    private void ResetQuestCondition(Func<MasterQuest, bool> condition)
    {
        List<MasterQuest> masterQuests = DataService<long, MasterData>.Instance.GetAll<MasterQuest>();
        foreach (MasterQuest quest in masterQuests)
        {
            if (condition(quest))
            {
                foreach (long questItem in quest.QuestItems)
                {
                    ResetQuest(quest.Id, questItem);
                }
            }
        }
    }

    public void ResetDataUserQuestWeekly()
    {
        ResetQuestCondition(quest =>
            quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Weekly);
    }

    public void ResetDataUserQuestMonthly()
    {
        ResetQuestCondition(quest =>
            quest.Type == QuestType.SPMission && quest.SpMissionType == QuestSPMissionType.Monthly);
    }

    

    /// <summary>
    /// Fraction of the quest's master items that are claimed in the first user quest for it; for
    /// example, 3 claimed of 4 gives 0.75. Returns 0 when no user quest exists. An empty QuestItems
    /// list gives 0/0, which is NaN for floats.
    /// </summary>
    public float GetPercentCompleteOfQuest(MasterQuest quest)
    {
        int count = 0;
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();

        foreach (UserQuest userQuest in userQuests)
        {
            
            if (userQuest.QuestId == quest.Id)
            {

                foreach (UserQuestProcess questItemsProgres in userQuest.QuestItemsProgress)
                {
                    if (questItemsProgres.Status == QuestStatus.ClearReceivedReward)
                    {
                        count++;
                    }
                }
                return count * 1f / quest.QuestItems.Count;
            }
        }
        
        return 0f;
    }
    
    /// <summary>
    /// True when every item is claimed (percent at least 1) and no user quest with this id has its
    /// parent status at ClearReceivedReward. A NaN percent fails the &gt;= 1f test, so it yields
    /// false.
    /// </summary>
    public bool CheckQuestQuestCanRecieveRewardClearAll(MasterQuest quest)
    {
        bool questParentStatusIsNone = false;
        List<UserQuest> userQuests = DataService<long, UserData>.Instance.GetAll<UserQuest>();
        foreach (UserQuest userQuest in userQuests)
        {
            if (userQuest.QuestId == quest.Id && userQuest.QuestParentStatus == QuestStatus.ClearReceivedReward)
            {
                questParentStatusIsNone = true;
            }
        }
        float percent = GetPercentCompleteOfQuest(quest);
        if (percent >= 1f && !questParentStatusIsNone)
        {
            return true;
        }

        return false;
    }
    #endregion
}
