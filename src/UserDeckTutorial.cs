using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Deck tutorial
/// </summary>
public class UserDeckTutorial : UserDeck
{
    #region Constructor

    public UserDeckTutorial()
    {
    }

    #endregion


    /// <summary>
    /// Id of support
    /// </summary>
    public long UserHeroSupport { get; set; }

    /// <summary>
    /// Create battle deck
    /// </summary>
    /// <param name="userDeck"></param>
    /// <param name="heroId"></param>
    public void CreateUserDeckTutorialByOther(UserDeck userDeck, long heroId)
    {
        //clone userheroids
        _userHeroSlots = new List<UserHeroSlot>();

        //clone normal deck
        ParseDict(userDeck.GetDict());

        //UserHeroSlotTutorial
        UserHeroSlotTutorial userHeroSlotTutorial = new UserHeroSlotTutorial();

        // Id -1 marks a temporary hero that does not exist in user data.
        userHeroSlotTutorial.UserHeroId = -1;
        userHeroSlotTutorial.SlotIndex = 1;
        UserHeroSupport = heroId;

        UserHero userHero = new UserHero();
        userHero.Id = -1;
        userHero.MasterId = UserHeroSupport;
        // The tutorial support hero is fixed at level 5, with the first skin and the minimum
        // rarity.
        userHero.Level = 5;
        // Takes only the first skin id. The loop breaks after one pass.
        foreach (long skinId in userHero.HeroBaseAttr.Skins)
        {
            MasterHeroSkin master = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(skinId);
            userHero.CurrentSkinId = skinId;
            break;
        }
        userHero.Rarity = userHero.Master.MinRarity;

        userHeroSlotTutorial.SetUserHero(userHero);

        //add temp hero
        _userHeroSlots.Add(userHeroSlotTutorial);
    }

    /// <summary>
    /// Normal way to get user heroes
    /// But for tutorial deck, get hero from userHero
    /// </summary>
    public override List<UserHero> GetAllUserHero()
    {
        var listUserHero = new List<UserHero>();

        // Reads the raw slots, so the tutorial slot is included. Normal slots resolve through user
        // data.
        foreach (UserHeroSlot hero in _userHeroSlots)
        {
            listUserHero.Add(hero.UserHero);
        }

        return listUserHero;
    }
}

/// <summary>
/// Custom slot in Tutorial
/// </summary>
public class UserHeroSlotTutorial : UserHeroSlot
{
    #region Constructor

    public UserHeroSlotTutorial()
    {

    }
    #endregion

    /// <summary>
    /// Held directly because the tutorial hero with id -1 cannot be looked up from UserData.
    /// </summary>
    protected UserHero _userHero;

    /// <summary>
    /// User hero set for the tutorial
    /// </summary>
    public override UserHero UserHero
    {
        get { return _userHero; }
    }

    /// <summary>
    /// Setter of user hero
    /// </summary>
    /// <param name="userHero"></param>
    public void SetUserHero(UserHero userHero)
    {
        _userHero = userHero;
    }
}
