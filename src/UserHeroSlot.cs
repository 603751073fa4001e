/// <summary>
/// Hero slot of a deck
/// </summary>
[FirstLetterLowercase]
public class UserHeroSlot : BaseModel
{
    #region Constructor

    public UserHeroSlot()
    {
    }

    #endregion

    #region Property
    /// <summary>
    /// ID of user hero
    /// </summary>
    public long UserHeroId { get; set; }

    /// <summary>
    /// Master ID of hero
    /// </summary>
    public long MasterHeroId { get; set; }

    /// <summary>
    /// The slot position in the deck. GetAllUserHero sorts by this value.
    /// </summary>
    public int SlotIndex { get; set; }

    /// <summary>
    /// User hero placed in this slot
    /// </summary>
    public virtual UserHero UserHero
    {
        // Resolved from UserHeroId on every access. The tutorial slot overrides this.
        get { return DataService<long, UserData>.Instance.Get<UserHero>(UserHeroId); }
    }
    #endregion
}
