/*
 * Adds review popup state: a test hero flag, an initialised flag, a callback taking a UserHero,
 * and a list of selected hero icons created empty.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PopupHeroesReviewViewModel : PopupHeroesReviewViewModelBase
{
    public bool IsTestHero { get; set; }

    public List<HeroIconViewModel> HeroesAreSelected = new List<HeroIconViewModel>();

    public bool IsInited { get; set; }

    public Action<UserHero> OnSelectUserHero;

    public PopupHeroesReviewViewModel(string id) : base(id)
    {
    }
}
