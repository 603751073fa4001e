using com.lanbeto.aya2.flatbuffers.multi;
using System.Collections.Generic;

public class PlayerRealtime : BaseModel
{
    public Slot SlotPlayer { get; set; }
}

public class PlayerRealtimeBattle : PlayerRealtime
{
    /// <summary>
    /// All three lists start empty. Heroes and UserHeroSlots feed result calculation, while
    /// HeroesViewModel is only for the view.
    /// </summary>
    public PlayerRealtimeBattle()
    {
        Heroes = new List<HeroBase>();
        HeroesViewModel = new List<HeroBattleViewModel>();
        UserHeroSlots = new List<UserHeroSlot>();
    }

    #region calculate result data

    /// <summary>
    /// This is a list of selected hero when starting battle
    /// </summary>
    public List<HeroBase> Heroes { get; set; }

    public UserFormation UserFormation { get; set; }

    /// <summary>
    /// This is a list UserHeroId where index is same with formation hero index.
    /// </summary>
    public List<UserHeroSlot> UserHeroSlots { get; set; }

    #endregion calculate result data

    #region view data

    public List<HeroBattleViewModel> HeroesViewModel { get; set; }

    #endregion view data
}
