/*
 * Reads deck records from the user data store and answers queries over them: which user or master
 * hero ids sit in decks, where a deck falls in an Id-ordered list, and whether a battle deck
 * repeats a master hero. The UserDecks property caches the first full read, while the by-type and
 * non-Multi queries read the store again on each call. Most changes to decks are sent as requests
 * whose response or status code is passed to caller callbacks without editing local decks here.
 * UpdateAllUserDeckWhenRemoveHeroes is the exception: it edits the loaded decks' slot lists
 * directly and sends no request.
 */
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using StatusCode = com.lanbeto.aya2.flatbuffers.common.StatusCode;

public class UserDeckService : Service<UserDeckService>
{
    private struct HeroDetail
    {
        public int SlotIndex { get; set; }
        public UserHero Hero { get; set; }
        public HeroBasicStatsCompute BasicStats { get; set; }
    }

    /// <summary>
    /// Filled lazily by the UserDecks getter; assigning null through the setter makes the next read
    /// load from the store again.
    /// </summary>
    private List<UserDeck> _userDecks;

    public List<UserDeck> UserDecks
    {
        get
        {
            if (_userDecks == null)
            {
                _userDecks = DataService<long, UserData>.Instance.GetAll<UserDeck>();
            }
            return _userDecks;
        }
        set
        {
            _userDecks = value;
        }
    }

    /// <summary>
    /// Reads the cached UserDecks, not a fresh query, and keeps first-seen order without repeats:
    /// decks holding heroes [5,7] and [7,9] give [5,7,9].
    /// </summary>
    public List<long> GetAllUserHeroIdInAllDecks()
    {
        var userDecks = UserDecks;
        var ids       = new List<long>();
        foreach (var userDeck in userDecks)
        {
            foreach (var userHeroSlot in userDeck.UserHeroIdList)
            {
                if (!ids.Contains(userHeroSlot.UserHeroId))
                {
                    ids.Add(userHeroSlot.UserHeroId);
                }
            }
        }
        return ids;
    }

    /// <summary>
    /// Same de-duplication as above, but over a fresh by-type query, so it ignores the cached list.
    /// </summary>
    public List<long> GetAllUserHeroIdInDeckByDeckType(DeckType type)
    {
        var userDecks = GetAllUserUserDecksByDeckType(type);
        var ids       = new List<long>();
        foreach (var userDeck in userDecks)
        {
            foreach (var userHeroSlot in userDeck.UserHeroIdList)
            {
                if (!ids.Contains(userHeroSlot.UserHeroId))
                {
                    ids.Add(userHeroSlot.UserHeroId);
                }
            }
        }
        return ids;
    }

    /// <summary>
    /// Master ids are turned into strings before de-duplication, so two user heroes sharing one
    /// master id add a single entry.
    /// </summary>
    public List<string> GetAllMasterHeroIdInDeckByDeckType(DeckType type)
    {
        var userDecks = GetAllUserUserDecksByDeckType(type);
        var ids       = new List<string>();
        foreach (var userDeck in userDecks)
        {
            foreach (var userHeroSlot in userDeck.UserHeroIdList)
            {
                var userHero = DataService<long, UserData>.Instance.Get<UserHero>(userHeroSlot.UserHeroId);
                var masterId = userHero.MasterId.ToString();
                if (!ids.Contains(masterId))
                {
                    ids.Add(masterId);
                }
            }
        }
        return ids;
    }

    /// <summary>
    /// Ordering by Id gives a stable order, which the index helpers below depend on.
    /// </summary>
    public List<UserDeck> GetAllUserUserDecksByDeckType(DeckType type)
    {
        var userDecks = DataService<long, UserData>.Instance.GetAll<UserDeck>()
            .Where(x => x.DeckType == type)
            .OrderBy( x=> x.Id).ToList();
        return userDecks;
    }

    /// <summary>
    /// Every deck type except Multi, ordered by Id.
    /// </summary>
    public List<UserDeck> GetAllUserUserDecks() {
        var userDecks = DataService<long, UserData>.Instance.GetAll<UserDeck>()
            .Where(x => x.DeckType != DeckType.Multi)
            .OrderBy(x => x.Id).ToList();
            return userDecks;
    }

    /// <summary>
    /// Returns the position in the Id-ordered list of that type, or -1 if absent: decks of the type
    /// with ids 12, 30 and 45 give 1 for id 30.
    /// </summary>
    public int GetIndexByDeckTypeAndUserDeckId(DeckType type, long id)
    {
        var userDecks = GetAllUserUserDecksByDeckType(type);
        for (var i = 0; i < userDecks.Count; i++)
        {
            var val = userDecks[i];
            if (val.Id == id)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Like the method above, but the position is counted over all non-Multi decks.
    /// </summary>
    public int GetIndexWithUserDeckId(long id)
    {
        var userDecks = GetAllUserUserDecks();
        for (var i = 0; i < userDecks.Count; i++)
        {
            var val = userDecks[i];
            if (val.Id == id)
            {
                return i;
            }
        }
        return -1;
    }

    public UserDeck GetUserDeckById(long id)
    {
        return DataService<long, UserData>.Instance.Get<UserDeck>(id);
    }

    public void UpdateAllUserDeckWhenRemoveHero(UserHero userHero, System.Action<BusinessResult> onComplete = null)
    {
        UpdateAllUserDeckWhenRemoveHeroes(new List<UserHero> {userHero}, onComplete);
    }

    /// <summary>
    /// Removes slots only from the decks in memory; the waiting popup opens and closes within this
    /// synchronous call.
    /// </summary>
    public void UpdateAllUserDeckWhenRemoveHeroes(List<UserHero> heroes, System.Action<BusinessResult> onComplete = null)
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        var userDecks = DataService<long, UserData>.Instance.GetAll<UserDeck>();

        foreach (var userHero in heroes)
        {
            foreach (var userDeck in userDecks)
            {
                // The break stops after the first matching slot, so each hero is removed at most
                // once per deck and the loop index never runs past a removed entry.
                for (int i = 0; i < userDeck.UserHeroIdList.Count; i++)
                {
                    var userHeroSlot = userDeck.UserHeroIdList[i];
                    if (userHeroSlot.UserHeroId == userHero.Id)
                    {
                        userDeck.UserHeroIdList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());

        // The callback always gets a result of 0, since nothing here can report failure.
        if (onComplete != null)
        {
            var result1 = new BusinessResult();
            result1.result = 0;
            onComplete(result1);
        }
    }

    /// <summary>
    /// Across every deck in the battle deck, each slot must resolve to a stored hero with a master
    /// id not yet seen; a missing hero or a repeat returns false at once. No battle deck gives
    /// false, and decks with no slots give true.
    /// </summary>
    public bool CanStartBattle(MasterBattleType battleType)
    {
        var battleDeck = Service<UserBattleDeckService>.Instance.GetUserBattleDeckByBattleType(battleType);
        if (battleDeck == null)
            return false;
        var UserDecks = battleDeck.ListUserDeck;
        var All_UserHeroIdList = new List<long>();
        foreach (var UserDeck in UserDecks)
        {
            foreach (var userHeroSlot in UserDeck.UserHeroIdList)
            {
                var UserHero = DataService<long, UserData>.Instance.Get<UserHero>(userHeroSlot.UserHeroId);
                if (UserHero != null && !All_UserHeroIdList.Contains(UserHero.MasterId))
                {
                    All_UserHeroIdList.Add(UserHero.MasterId);
                }
                else
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Tells whether placing userHeroInsert at slotIndex in currentDeck would repeat a master hero
    /// already in a deck, ignoring the slot it would replace.
    /// </summary>
    private bool IsSameHeroInDeck(List<UserDeck> userDecks, UserHero userHeroInsert, UserDeck currentDeck, int slotIndex)
    {
        // Works on a copy so that the Remove below leaves the caller's list untouched.
        var userDecksFake = new List<UserDeck>();
        userDecksFake.AddRange(userDecks);

        // The slot being replaced is the one already holding this hero (a move) or, failing that,
        // the slot at the target index.
        var currentSlotInDeck = currentDeck.UserHeroIdList.FirstOrDefault(y => y.UserHeroId == userHeroInsert.Id);
        if (currentSlotInDeck == null)
        {
            currentSlotInDeck = currentDeck.UserHeroIdList.FirstOrDefault(y => y.SlotIndex == slotIndex);
        }

        if (currentSlotInDeck != null)
        {
            var isSameHero = currentDeck.UserHeroIdList.Any(x => x.MasterHeroId == userHeroInsert.MasterId && !ReferenceEquals(x, currentSlotInDeck));
            // When only currentDeck was given, the answer comes from the in-deck check alone. With
            // other decks left over, an in-deck match answers at once; otherwise those decks are searched.
            userDecksFake.Remove(currentDeck);
            if (isSameHero || userDecksFake.Count == 0)
            {
                return isSameHero;
            }
        }

        // If no replaced slot was found, currentDeck was never taken out of the copy, so its own
        // slots are searched here along with the other decks.
        return userDecksFake.Any(x => x.UserHeroIdList.Any(y => y.MasterHeroId == userHeroInsert.MasterId));
    }

    public void InsertOrUpdateSlot(UserDeck userDeck, int slotIndex, long heroId, System.Action<DeckUpdateSlotResponse> onComplete, System.Action<StatusCode> error = null)
    {   
        List<UserDeck> userDecks = null;
        // A raid that is not in review-all mode collects the whole raid battle deck's decks;
        // otherwise only the given deck.
        if (Service<UserBattleDeckService>.Instance.CurrentBattleType == MasterBattleType.BattleRaid && !Service<UserBattleDeckService>.Instance.IsReviewAllDeck){
            userDecks = Service<UserBattleDeckService>.Instance.GetUserBattleDeckByBattleType(MasterBattleType.BattleRaid).ListUserDeck;
        }
        else{
            userDecks = new List<UserDeck> {userDeck};
        }
        var userHero = DataService<long, UserData>.Instance.Get<UserHero>(heroId);
        // Taken before the request: true means the hero is already in this deck and is only
        // changing slot.
        var isUpdate = userDeck.UserHeroIdList.Any(x => x.UserHeroId == heroId ) ;
        var request = new DeckUpdateSlotRequest
        {
            DeckId   = userDeck.Id,
            HeroId   = heroId,
            Position = slotIndex
        };
        request.Request<DeckUpdateSlotResponse>(
            res =>
            {
                // The deck-select voice plays only when a hero newly joins the deck, and only if a
                // voice id above zero is set.
                if (!isUpdate) {
                    var userHeroRes = DataService<long, UserData>.Instance.Get<UserHero>(heroId);
                    if (userHeroRes != null) {
                        var masterHeroVoice = userHeroRes.HeroVoice;
                        if (masterHeroVoice != null && masterHeroVoice.VoiceSelectDeck > 0) {
                            AudioManager.Instance.PlaySystemVoice(masterHeroVoice.VoiceSelectDeck);
                        }
                    }
                }
                // onComplete is called without a null check, so callers must always supply it;
                // error is optional.
                onComplete(res);
            },
            e =>
            {
                if (error != null)
                {
                    error(e);
                }
            });
    }

    /// <summary>
    /// Sends the ids of every hero in the deck in slot-list order; a deck with no slots sends an
    /// empty list.
    /// </summary>
    public void DisbandUserDeck(UserDeck userDeck, System.Action<DeckRemoveHeroResponse> onComplete, System.Action<StatusCode> error = null)
    {
        var request = new DeckRemoveHeroRequest();
        request.DeckId  = userDeck.Id;
        request.HeroIds = new List<long>();
        for (var i = 0; i < userDeck.UserHeroIdList.Count; i++)
        {
            var userHeroSlot = userDeck.UserHeroIdList[i];
            request.HeroIds.Add(userHeroSlot.UserHeroId);
        }
        request.Request<DeckRemoveHeroResponse>(
            res =>
            {
                onComplete(res);
            },
            e =>
            {
                if (error != null)
                {
                    error(e);
                }
            });
    }

    /// <summary>
    /// Sends only the heroes' ids; the deck list is left to the response handler.
    /// </summary>
    public void HeroesLeaveAllDeck(List<UserHero> heroes, System.Action<HeroesLeaveAllDeckResponse> onComplete, System.Action<StatusCode> error = null)
    {
        var request = new HeroesLeaveAllDeckRequest();
        request.HeroIds = new List<long>();
        for (var i = 0; i < heroes.Count; i++)
        {
            var userHeroSlot = heroes[i];
            request.HeroIds.Add(userHeroSlot.Id);
        }
        request.Request<HeroesLeaveAllDeckResponse>(
            res =>
            {
                onComplete(res);
            },
            e =>
            {
                if (error != null)
                {
                    error(e);
                }
            });
    }

    /// <summary>
    /// heroId must be numeric text, since long.Parse throws before any request is sent.
    /// </summary>
    public void DeleteHeroInDeck(UserDeck userDeck, string heroId, System.Action<DeckRemoveHeroResponse> onComplete, System.Action<StatusCode> error = null)
    {
        var request = new DeckRemoveHeroRequest
        {
            DeckId  = userDeck.Id,
            HeroIds = new List<long> {long.Parse(heroId)}
        };
        request.Request<DeckRemoveHeroResponse>(
            res =>
            {
                onComplete(res);
            },
            e =>
            {
                if (error != null)
                {
                    error(e);
                }
            });
    }

    public void ChangeFormationForUserDeck(UserDeck userDeck, UserFormation userFormation, System.Action<DeckChangeFormationResponse> onComplete, System.Action<StatusCode> error = null)
    {
        var request = new DeckChangeFormationRequest
        {
            DeckId      = userDeck.Id,
            FormationId = userFormation.Id
        };
        request.Request<DeckChangeFormationResponse>(
            res =>
            {
                onComplete(res);
            },
            e =>
            {
                if (error != null)
                {
                    error(e);
                }
            });
    }


    public void AutoSortHeroesInDeck(UserDeck userDeck, MasterBattleType battleType, System.Action<DeckOptimizeResponse> onComplete, System.Action<StatusCode> error = null)
    {
        var request = new DeckOptimizeRequest
        {
            DeckId     = userDeck.Id,
            BattleType = battleType
        };
        request.Request<DeckOptimizeResponse>(
            res =>
            {
                onComplete(res);
            },
            e =>
            {
                if (error != null)
                {
                    error(e);
                }
            });
    }

    /// <summary>
    /// Both overloads rebuild the id list from the cached UserDecks on every call.
    /// </summary>
    public bool IsUserHeroInDeck(long id)
    {
        var userHeroes = GetAllUserHeroIdInAllDecks();
        return userHeroes.Contains(id);
    }

    public bool IsUserHeroInDeck(UserHero userHero)
    {
        var userHeroes = GetAllUserHeroIdInAllDecks();
        return userHeroes.Contains(userHero.Id);
    }
}
