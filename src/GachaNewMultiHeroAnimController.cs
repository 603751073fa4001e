/*
 * Builds the cells of the multi-hero grid. InitializeNewMultiHero starts a coroutine that creates
 * MaxHero hero animation view models, one per frame, and does so only while the list is still
 * empty. Each cell is flagged QueueOnLoad before it is added. The remaining overrides defer to the
 * base class.
 */
using System;
using uFrame.MVVM;
using UnityEngine;

using System.Collections;
using UniRx;

public class GachaNewMultiHeroAnimController : GachaNewMultiHeroAnimControllerBase
{
    public override void InitializeGachaNewMultiHeroAnim(GachaNewMultiHeroAnimViewModel viewModel)
    {
        base.InitializeGachaNewMultiHeroAnim(viewModel);
    }

    private IEnumerator LoadHeroAnimations(GachaNewMultiHeroAnimViewModel viewModel) {
        for (int i = 0; i < viewModel.MaxHero; i++) {
            var heroAnimation = this.CreateViewModel<HeroAnimationViewModel>();
            heroAnimation.QueueOnLoad = true;
            // The order of the cells matches the Heroes index that the gacha controller uses to
            // load and reveal each hero.
            viewModel.HeroeAnimations.Add(heroAnimation);
            yield return null;
        }
        yield return null;
    }

    public override void InitializeNewMultiHero(GachaNewMultiHeroAnimViewModel viewModel)
    {
        base.InitializeNewMultiHero(viewModel);
        if (viewModel.HeroeAnimations.Count == 0) {
            Observable.FromCoroutine(() => LoadHeroAnimations(viewModel))
                .Subscribe(_ => { });
        }
    }

    public override void LoadNewMultiHero(GachaNewMultiHeroAnimViewModel viewModel)
    {
        base.LoadNewMultiHero(viewModel);
    }

    public override void LoadNewMultiHeroDone(GachaNewMultiHeroAnimViewModel viewModel)
    {
        base.LoadNewMultiHeroDone(viewModel);
    }
}
