/*
 * Extends the base with a public EquippedHero reference and a settable callback taking an
 * EquipInHeroViewModel.
 */
using System;
using uFrame.MVVM.ViewModels;

public class HeroEquipsViewModel : HeroEquipsViewModelBase
{
    public EquippedHeroViewModel EquippedHero;
    public Action<EquipInHeroViewModel> OnChooseEquipForHero;
    public HeroEquipsViewModel(string id) : base(id)
    {
    }
}
