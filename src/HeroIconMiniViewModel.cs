/*
 * Mini hero icon view model that carries a collection id and a selection callback which receives
 * the icon.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
using System;
public partial class HeroIconMiniViewModel
    : HeroIconMiniViewModelBase
{
	public long UserHeroCollectionId;
	public Action<HeroIconMiniViewModel> SelectThisHero;

    public HeroIconMiniViewModel(string id) : base(id)
    {
    }
}
