/*
 * Extends hero-in-bag view model setup: after the base initialization it gives the view model new
 * UserHero and MasterHero property holders and reloads the hero's display fields whenever UserHero
 * changes.
 */
using System;
using System.Linq.Expressions;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;

using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
public partial class HeroInBagController
{
    public override void InitializeHeroInBag(HeroInBagViewModel viewModel)
    {
        base.InitializeHeroInBag(viewModel);
        viewModel.UserHeroProperty = new P<global::UserHero>();
        viewModel.MasterHeroProperty = new P<global::MasterHero>();
        // Every value this property emits, including null, runs LoadHeroInBag, which resets the
        // fields when the hero is null.
        viewModel.UserHeroProperty.Subscribe(_ =>
        {
            viewModel.ExecuteLoadHeroInBag();
        });
    }
}
