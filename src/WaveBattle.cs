/*
 * Per-wave data for one side of a battle. WaveBattleBase holds the formation, hero data, hero view
 * models and a formation list, with each list starting empty. Enemy waves add their master wave,
 * player waves add a deck and user info, and realtime waves add the participating players.
 */
using System.Collections.Generic;

public class WaveBattleBase : BaseModel
{
    public WaveBattleBase()
    {
        HeroesData = new List<HeroBase>();
        Heroes = new List<HeroBattleViewModel>();
        Formations = new List<UserFormation>();
    }

    public UserFormation Formation { get; set; }

    public List<HeroBase> HeroesData { get; set; }

    public List<HeroBattleViewModel> Heroes { get; set; }

    public List<UserFormation> Formations { get; set; }
}

public class WaveBattleEnemy : WaveBattleBase
{
    public MasterWave MasterWave { get; set; }
}

public class WaveBattlePlayer : WaveBattleBase
{
    public UserDeck Deck { get; set; }

    public UserInfo UserInfo { get; set; }
}

public class WaveBattlePlayerRealtime : WaveBattleBase
{
    /// <summary>
    /// The base constructor has already created these lists; this one replaces HeroesData and
    /// Heroes with new empty lists, adds Players and keeps the base Formations.
    /// </summary>
    public WaveBattlePlayerRealtime()
    {
        HeroesData = new List<HeroBase>();
        Heroes = new List<HeroBattleViewModel>();
        Players = new List<PlayerRealtimeBattle>();
    }

    public List<PlayerRealtimeBattle> Players { get; set; }
}
