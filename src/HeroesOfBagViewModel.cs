/*
 * Extends the bag's generated base with one public IDisposable field, DisposableLoadHero, which
 * starts as null.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HeroesOfBagViewModel : HeroesOfBagViewModelBase
{
    public IDisposable DisposableLoadHero;

    public HeroesOfBagViewModel(string id) : base(id)
    {
    }
}
