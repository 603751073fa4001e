/*
 * On initialization, starts a coroutine that creates the hero animation view model for the single
 * hero reveal. The gacha controller calls ExecuteOnLoadAnimation on it, so it must exist before
 * any reveal.
 */
using System;
using uFrame.MVVM;
using UnityEngine;

using System.Collections;
using UniRx;

public class GachaNewHeroAnimController : GachaNewHeroAnimControllerBase
{
    public override void InitializeGachaNewHeroAnim(GachaNewHeroAnimViewModel viewModel)
    {
        base.InitializeGachaNewHeroAnim(viewModel);
        Observable.FromCoroutine(() => LoadHeroAnimations(viewModel))
            .Subscribe(_ => { });
    }

    private IEnumerator LoadHeroAnimations(GachaNewHeroAnimViewModel viewModel) {
        viewModel.HeroAnimation = this.CreateViewModel<HeroAnimationViewModel>();
        yield return null;
    }
}
