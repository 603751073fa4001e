/*
 * Extends the gacha animation view model with plain public fields for counters, flags and the hero
 * and equipment lists; unlike the base class's P<T> properties, assigning these fields goes
 * through no reactive property.
 */
using System.Collections.Generic;

public class GachaAnimationViewModel : GachaAnimationViewModelBase
{
    public GachaResultType GachaType;

    public int LoadingComponents = 0;
    public bool SkipEffect = false;
    public bool TapButton = false;
    public bool ReDoGacha = false;
    public int LoadingMulti = 0;
    public int CurrentGacha = 0;
    public int TotalGacha = 0;
    public List<UserHero> Heroes;
    public List<UserEquip> Equips;
    public bool HeroAnimationSubscribed = false;

    public GachaAnimationViewModel(string id)
        : base(id)
    {
    }
}
