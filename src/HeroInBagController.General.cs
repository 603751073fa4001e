/*
 * Fills a hero-in-bag view model's display fields from its UserHero. LoadHeroInBag wraps the
 * LoadHeroAsync coroutine in an observable and runs the LoadHeroInBagDone command when the
 * coroutine completes, so handlers of that command see the fields already set. The coroutine makes
 * all of its assignments before its single yield.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;

using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;

public partial class HeroInBagController : HeroInBagControllerBase
{
    public override void LoadHeroInBag(HeroInBagViewModel viewModel)
    {
        base.LoadHeroInBag(viewModel);

        // The empty OnNext ignores coroutine steps, and the second argument is the completion
        // handler, so LoadHeroInBagDone runs once after LoadHeroAsync ends.
        Observable.FromCoroutine(() => LoadHeroAsync(viewModel))
            .Subscribe(i => { }, viewModel.ExecuteLoadHeroInBagDone);
    }

    /// <summary>非同期でロードをする。</summary>
    /// <param name="viewModel">The view model.</param>
    protected IEnumerator LoadHeroAsync(HeroInBagViewModel viewModel)
    {
        UserHero hero = viewModel.UserHero;

        if (hero != null)
        {
            viewModel.Rarity = hero.Rarity.ToInt();
            viewModel.Level = hero.Level;
        
            MasterHeroBase master = hero.Master;
            MasterHeroStatBase attr = hero.HeroBaseAttr;
        
            // MasterHero, Name and Type are set only when a master record exists; otherwise they keep
            // their previous values.
            if (master != null)
            {
                viewModel.Name = master.Name;
                viewModel.MasterHero = (MasterHero) master;
                viewModel.Type = master.Type;
            }
        
            if (attr != null)
            {
                // The icon is updated only when the hero has a base attribute record; otherwise
                // the previous icon stays.
                viewModel.Icon = hero.HeroIcon;
            }
        }
        else
        {
            // With no hero, all six display fields go back to blank defaults, for example Rarity
            // and Level 1, Type None and an empty Name.
            viewModel.MasterHero = null;
            viewModel.Icon = 0;
            viewModel.Type = HeroType.None;
            viewModel.Rarity = 1;
            viewModel.Level = 1;
            viewModel.Name = string.Empty;
        }

        // Completion, and so the done command, comes only after this one-frame yield.
        yield return null;
    }
}
