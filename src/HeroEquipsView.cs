using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// A hero's equipment slots: a row for each slot, loaded with the hero's equipment whenever the
/// hero changes; a row's tap chooses the slot.
/// </summary>
public class HeroEquipsView : HeroEquipsViewBase
{
    public Transform EquipsParent;

    public override void EquipsOnAdd(EquipInHeroViewModel arg1)
    {
        base.EquipsOnAdd(arg1);
        ViewBase row = InstantiateView("EquipInHero", arg1);
        row.transform.SetParent(EquipsParent, false);
    }

    public override void HeroChanged(HeroIconViewModel arg1)
    {
        base.HeroChanged(arg1);
        HeroEquips.ExecuteLoadEquipHero();
    }
}
