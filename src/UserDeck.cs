using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// User hero deck
/// </summary>
[FirstLetterLowercase]
public class UserDeck : UserModel
{
    #region Constructor
    public UserDeck() { }
    #endregion

    #region Fields
    protected List<UserHeroSlot> _userHeroSlots;

    protected List<UserHeroSlot> _userHeroSlotsCache;
    #endregion

    #region Property

    /// <summary>
    /// id of all user heroes of this deck
    /// </summary>
    public List<UserHeroSlot> UserHeroIdList
    {
        get
        {
            if (_userHeroSlotsCache == null)
            {
                _userHeroSlotsCache = new List<UserHeroSlot>();
            }
            return _userHeroSlotsCache;
        }
        set
        {
            // _userHeroSlots keeps the raw list. The getter returns only the slots with both ids
            // set, so empty slots are hidden.
            _userHeroSlots = value;

            if (_userHeroSlots == null)
            {
                _userHeroSlots = new List<UserHeroSlot>();
                // A null value becomes one shared empty list for both fields.
                _userHeroSlotsCache = _userHeroSlots;
            }
            else
            {
                _userHeroSlotsCache = _userHeroSlots
                    .Where(x => x.UserHeroId != 0 && x.MasterHeroId != 0).ToList();
            }
        }
    }

    /// <summary>
    /// user's masterformation id
    /// </summary>
    public long UserFormationId { get; set; }

    /// <summary>
    /// type of deck
    /// </summary>
    public DeckType DeckType { get; set; }

    #endregion

    #region Deck Attrs
    /// <summary>
    /// Neutral multipliers for the deck attributes.
    /// </summary>
    private float GetSuccessRate()
    {
        return 1f;
    }

    private float GetDefenceUp()
    {
        return 1f;
    }

    private float GetAttackUp()
    {
        return 1f;
    }
    #endregion

    #region Logic

    /// <summary>
    /// Return a list userhero
    /// </summary>
    public virtual List<UserHero> GetAllUserHero()
    {
        var listUserHero = new List<UserHero>();
        var heroesId = new List<long>();

        if (UserHeroIdList != null)
        {
            // Sorts the cached list in place, which changes the order that UserHeroIdList returns.
            UserHeroIdList.Sort((x, y) => x.SlotIndex.CompareTo(y.SlotIndex));

            foreach (UserHeroSlot hero in UserHeroIdList)
            {
                heroesId.Add(hero.UserHeroId);
            }

            // The result follows the order of the stored UserHero data, not the slot order, and
            // missing heroes are dropped.
            listUserHero = DataService<long, UserData>.Instance.GetAll<UserHero>()
                .Where(hero => heroesId.Contains(hero.Id)).ToList();
        }

        return listUserHero;
    }
    #endregion

    #region getters

    /// <summary>
    /// Get user hero deck
    /// </summary>
    public UserFormation UserFormation
    {
        get
        {
            return DataService<long, UserData>.Instance.Get<UserFormation>(UserFormationId);
        }
    }

    /// <summary>
    /// Clone this user battle deck to one new instance
    /// </summary>
    public UserDeck UserDeckClone
    {
        get
        {
            // A copy through serialization, like UserBattleDeck.UserBattleDeckClone.
            var clone = new UserDeck();
            clone.ParseDict(GetDict());
            return clone;
        }
    }

    /// <summary>
    /// Check user hero id is in deck or not
    /// </summary>
    /// <returns><c>true</c>, if hero in deck was checked, <c>false</c> otherwise.</returns>
    /// <param name="heroId">User hero id</param>
    public bool CheckHeroInDeck(long heroId)
    {
        // Ids of 0 or below are never in a deck, and empty slots are already filtered out.
        if (heroId > 0 && UserHeroIdList != null)
        {
            return UserHeroIdList.Any(slot => heroId.Equals(slot.UserHeroId));
        }

        return false;
    }

    #endregion
}
