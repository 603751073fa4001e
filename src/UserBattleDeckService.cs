/*
 * Tracks which battle deck and which slot in it are in use, swaps a deck into that slot through a
 * server request, and chooses support helpers to show. CurrentBattleType and Index are shared
 * state that GetCurrentDeck and the public UpdateUserBattleDeck read, so they should be set first,
 * with CheckUpdateIndex deciding whether a slot index is kept. Helpers is a cache that
 * GetHelpersActual filters and shuffles. UpdateCurrentHelper and RemoveCurrentHelper mark or drop
 * a helper, then ask UserInfoAnotherService for a fresh list when fewer than maxRecommend
 * supportable recommended helpers remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UserBattleDeckService : Service<UserBattleDeckService>
{
    /// <summary>
    /// Cache of helpers of both the Recommend and Friend kinds; each refresh callback clears it and
    /// refills it from the server list, and ClearCacheHelpers empties it.
    /// </summary>
    public List<LeaderHelper> Helpers = new List<LeaderHelper>();
    /// <summary>
    /// Upper bound on recommended helpers returned by GetHelpersActual, and the count below which a
    /// helper refresh is requested.
    /// </summary>
    private const int maxRecommend = 10;

    /// <summary>
    /// Starts on the campaign battle type with slot 0 selected.
    /// </summary>
    public UserBattleDeckService()
    {
        CurrentBattleType = MasterBattleType.BattleCampaign;
        Index = 0;
        IsReviewAllDeck = false;
    }

    public MasterBattleType CurrentBattleType { get; set; }

    /// <summary>
    /// Slot position within the battle deck's UserDecks and ListUserDeck; it is used as a list
    /// index without a bounds check in the private update method.
    /// </summary>
    public int Index { get; set; }

    public bool IsReviewAllDeck { get; set; }

    /// <summary>
    /// Builds a copy of UserDecks with only the slot at Index replaced by userDeckId and sends the
    /// whole list for the battle deck. Example: UserDecks [5, 7, 9], Index 1, userDeckId 3 sends
    /// [5, 3, 9].
    /// </summary>
    private void UpdateUserBattleDeck(UserBattleDeck userBattleDeck, long userDeckId, Action<BatteUpdateDeckResponse> complete, Action<com.lanbeto.aya2.flatbuffers.common.StatusCode> error = null)
    {
        var index = this.Index;

        // When the slot already holds that deck, no request is sent and complete receives null
        // instead of a response, so callers must accept a null argument.
        if (userBattleDeck.UserDecks[index] == userDeckId)
        {
            complete(null);
            return;
        }

        List<long> decks = new List<long>();
        for (int i = 0; i < userBattleDeck.UserDecks.Count; i++)
        {
            long userDeck = userBattleDeck.UserDecks[i];

            if (index == i)
            {
                decks.Add(userDeckId);
                continue;
            }

            decks.Add(userDeck);
        }

        // A transparent waiting popup is opened here and closed in both the success and the error
        // callback, so each request path closes it once.
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenWaitingPopupCommand() { Transparent = true, Threshold = 0f });

        BatteUpdateDeckRequest request = new BatteUpdateDeckRequest()
        {
            BattleDeckId = userBattleDeck.Id,
            DeckIds = decks,
        };

        // complete is called with the server response once the update succeeds.
        request.Request<BatteUpdateDeckResponse>(res =>
        {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseWaitingPopupCommand());
            complete(res);
        },
        e =>
        {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new CloseWaitingPopupCommand());
            // The error handler is optional; on failure complete is not called, so a caller that
            // passes no error handler gets no callback at all.
            if (error != null)
            {
                error(e);
            }
        });
    }

    /// <summary>
    /// Keeps the given slot index only for campaign and multi battles; every other battle type
    /// falls back to slot 0.
    /// </summary>
    public void CheckUpdateIndex(int index)
    {
        if (CurrentBattleType == MasterBattleType.BattleCampaign || CurrentBattleType == MasterBattleType.BattleMulti)
        {
            Index = index;
        }
        else
        {
            Index = 0;
        }
    }

    /// <summary>
    /// Resolves the battle deck for CurrentBattleType, then replaces the slot at Index.
    /// </summary>
    public void UpdateUserBattleDeck(long userDeckId, Action<BatteUpdateDeckResponse> complete, Action<com.lanbeto.aya2.flatbuffers.common.StatusCode> error = null)
    {
        var ubd = GetUserBattleDeckByBattleType(CurrentBattleType);
        UpdateUserBattleDeck(ubd, userDeckId, complete, error);
    }

    public UserBattleDeck GetUserBattleDeckByBattleType(MasterBattleType type)
    {
        // Friend arena battles share the arena battle deck.
        type = type == MasterBattleType.BattleArenaFriend ? MasterBattleType.BattleArena : type;
        // Returns null when the user data holds no battle deck of that type; the deck lookups
        // below read it without a null check.
        return DataService<long, UserData>.Instance.GetAll<UserBattleDeck>().FirstOrDefault(x => x.Type == type);
    }

    public UserDeck GetCurrentDeck()
    {
        return GetUserDeckByBattleTypeAndIndex(CurrentBattleType, Index);
    }

    public UserDeck GetUserDeckByBattleTypeAndIndex(MasterBattleType type, int index = 0)
    {
        UserBattleDeck ubd = GetUserBattleDeckByBattleType(type);
        // An index at or past the end of ListUserDeck returns null rather than throwing.
        if (index >= ubd.ListUserDeck.Count)
        {
            return null;
        }
        return ubd.ListUserDeck[index];
    }

    public List<UserDeck> GetUserDecksByBattleType(MasterBattleType type)
    {
        UserBattleDeck ubd = GetUserBattleDeckByBattleType(type);
        return ubd.ListUserDeck;
    }

    /// <summary>
    /// Campaign, castle tower and dungeon cost stamina and arena costs keys; friend arena is not
    /// mapped to arena here, so it gets Other.
    /// </summary>
    public CurrencyType GetCurrencyByBattleType(MasterBattleType type)
    {
        if (type == MasterBattleType.BattleCampaign ||
            type == MasterBattleType.BattleCastleTower ||
            type == MasterBattleType.BattleDungeon)
        {
            return CurrencyType.Stamina;
        }
        else if (type == MasterBattleType.BattleArena)
        {
            return CurrencyType.Key;
        }
        
        return CurrencyType.Other;
    }

    /// <summary>
    /// Returns up to maxRecommend supportable recommended helpers, taken first from those at or
    /// above the player's level and then from those below, each group in random order, followed by
    /// every friend in random order. Example: 7 higher and 6 lower yields all 7 higher, 3 random
    /// lower, then the friends.
    /// </summary>
    public List<LeaderHelper> GetHelpersActual()
    {
        if(Helpers.Count > 0)
        {
            int myLevel = Service<UserInfoService>.Instance.UserInfo.Level;
            List<LeaderHelper> levelHeigherThanMeHelpers = Helpers.Where(x => x.SummonFriendType == SummonFriendType.Recommend &&
                                                                             x.CanSupport() && 
                                                                             !(x.UserLevel < myLevel)).ToList();

            List<LeaderHelper> levelLessThanMeHelpers = Helpers.Where(x => x.SummonFriendType == SummonFriendType.Recommend &&
                                                                          x.CanSupport() && 
                                                                          x.UserLevel < myLevel).ToList();

            // Friends are taken without the CanSupport check applied to recommended helpers.
            List<LeaderHelper> friendHelpers = Helpers.Where(x => x.SummonFriendType == SummonFriendType.Friend).ToList();

            // Moves up to maxRandom random entries out of the list and then puts them back in
            // their new order, so the list is trimmed and shuffled in place; a maxRandom of zero
            // or less empties it.
            Action<List<LeaderHelper>, int> HandlerRandomHelpers = (list, maxRandom) =>
            {
                List<LeaderHelper> tempRandomHelpers = new List<LeaderHelper>();

                while(list.Count > 0 && tempRandomHelpers.Count < maxRandom)
                {
                    int index = UnityEngine.Random.Range(0, list.Count);
                    tempRandomHelpers.Add(list[index]);
                    list.RemoveAt(index);
                }
                list.Clear();
                list.AddRange(tempRandomHelpers);
            };

            HandlerRandomHelpers(levelHeigherThanMeHelpers, maxRecommend);

            // This must run after the higher group is trimmed, because the remaining quota is read
            // from its trimmed count.
            HandlerRandomHelpers(levelLessThanMeHelpers, maxRecommend - levelHeigherThanMeHelpers.Count);

            // Passing the full count keeps every friend and only shuffles them.
            HandlerRandomHelpers(friendHelpers, friendHelpers.Count);

            List<LeaderHelper> rs = new List<LeaderHelper>();

            rs.AddRange(levelHeigherThanMeHelpers);
            rs.AddRange(levelLessThanMeHelpers);
            rs.AddRange(friendHelpers);

            return rs;
        }

        // An empty cache gives a new empty list, not the cached one.
        return new List<LeaderHelper>();
    }

    /// <summary>
    /// Counts cached recommended helpers that pass CanSupport across both level groups, with the
    /// same filters as GetHelpersActual; true means fewer than maxRecommend would be shown.
    /// </summary>
    private bool CanGetNewListHelper()
    {
        int myLevel = Service<UserInfoService>.Instance.UserInfo.Level;
        int levelHihgerThanMeHelpersCount = Helpers.Count(x => x.SummonFriendType == SummonFriendType.Recommend &&
                                                                         x.CanSupport() &&
                                                                         !(x.UserLevel < myLevel));

        int levelLessThanMeHelpersCount = Helpers.Count(x => x.SummonFriendType == SummonFriendType.Recommend &&
                                                                        x.CanSupport() &&
                                                                        x.UserLevel < myLevel);

        return (levelHihgerThanMeHelpersCount + levelLessThanMeHelpersCount < maxRecommend);
    }

    public void UpdateCurrentHelper(LeaderHelper helper)
    {
        // Stamps the use time on the cached helper object before counting which helpers remain
        // supportable.
        helper.LastSupportedTime = TimeHelper.CurrentTimeStamp();

        //  Nếu số lượng hiển thị lên nhỏ hơn điều kiện thì cho phép req new request.
        if (CanGetNewListHelper()){
            // The callback replaces the whole cache, so local changes such as removals or stamps
            // are replaced by the server list.
            Service<UserInfoAnotherService>.Instance.GetLeadersHelper((leaders) =>
            {
                Helpers.Clear();
                Helpers.AddRange(leaders);
            });
        }
    }

    public void ClearCacheHelpers()
    {
        Helpers.Clear();
    }

    /// <summary>
    /// Friends stay cached with a new support time, while recommended helpers are dropped from the
    /// cache.
    /// </summary>
    public void RemoveCurrentHelper(LeaderHelper helper, System.Action onComplete)
    {
        if (helper.SummonFriendType == SummonFriendType.Friend)
        {
            helper.LastSupportedTime = TimeHelper.CurrentTimeStamp();
            
        }
        else
        {   
            Helpers.Remove(helper);
        }

        // onComplete runs before any refresh is requested, so it sees the cache right after the
        // change.
        onComplete();

        //  Nếu số lượng hiển thị lên nhỏ hơn điều kiện thì cho phép req new request.
        if (CanGetNewListHelper()){
            Service<UserInfoAnotherService>.Instance.GetLeadersHelper((leaders) =>
            {
                Helpers.Clear();
                Helpers.AddRange(leaders);
            });
        }
    }


}
