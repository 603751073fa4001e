/*
 * Runs a two-hero fusion or over-limit scene. LoadHeros creates two hero animation view models,
 * loads the base hero into the first and the material hero into the second, and listens only to
 * the first one's events. When the first hero finishes loading, a 10-second timer starts as a
 * fallback that runs the merge effect if it has not played yet. When the first hero finishes its
 * "atk1" animation, both heroes go back to idle and the merge effect runs at once. ShowEffectMerge
 * sets IsDoneAnim and disposes the timer, so the fallback does not fire after the merge has run.
 */
using System;
using uFrame.MVVM;
using UnityEngine;
using System.Threading;
using UniRx;

public class CharFusionController : CharFusionControllerBase {
    public override void InitializeCharFusion(CharFusionViewModel viewModel) {
        base.InitializeCharFusion(viewModel);
    }

    public override void LoadHeros(CharFusionViewModel viewModel) {
        base.LoadHeros(viewModel);
        // Resets the counter on every load, because this method can run again on the same view
        // model.
        viewModel.NumberHeroAdded = 0;
        // Two slots in a fixed order: index 0 gets the base hero and index 1 gets the material
        // hero.
        for (int i = 0; i < 2; i++) {
            var hero = this.CreateViewModel<HeroAnimationViewModel>();
            viewModel.HeroAnimations.Add(hero);    
        }
        
        // Only the first hero's events drive the sequence; nothing watches the second hero's
        // completion.
        viewModel.HeroAnimations[0].OnAnimationComplete.Subscribe(command => {
            OnChangeLayer(viewModel, command.Argument);
        });

        viewModel.HeroAnimations[0].OnLoadComplete.Subscribe(cmd => {
            OnLoadMainHeroComplete(viewModel, cmd.Sender as HeroAnimationViewModel);
        });

        switch (viewModel.CharFusionType) {
            case CharFusionType.CharFusion:
                // On missing fusion data the method returns after the two empty slots already
                // exist, so no hero is loaded and no timer starts.
                if(viewModel.ResultFusion == null || viewModel.ResultFusion.MaterialHeroes == null) return;
                var base1 = viewModel.ResultFusion.MaterialHeroes[0];
                var mater1 = viewModel.ResultFusion.MaterialHeroes[1];
                viewModel.HeroAnimations[0].ExecuteOnLoadAnimation(base1);
                viewModel.HeroAnimations[1].ExecuteOnLoadAnimation(mater1);
                break;
            case CharFusionType.CharOverLimit:
                if(viewModel.ResultOverLimit == null) return;
                viewModel.HeroAnimations[0].ExecuteOnLoadAnimation(viewModel.ResultOverLimit.BaseHero);
                viewModel.HeroAnimations[1].ExecuteOnLoadAnimation(viewModel.ResultOverLimit.MaterialHero);
                break;
        }
    }

    private void OnLoadMainHeroComplete(CharFusionViewModel viewModel, HeroAnimationViewModel heroAnimation) {
        // The subscription is kept on the view model so that ShowEffectMerge can cancel it when
        // the merge happens earlier.
        viewModel.Timer = Observable.Timer(TimeSpan.FromSeconds(10)).Subscribe(x => {
            if (!viewModel.IsDoneAnim) viewModel.ExecuteShowEffectMerge();
        });
    }

    private void OnChangeLayer(CharFusionViewModel viewModel, string stateAnim) {
        // Every animation state other than "atk1" is ignored.
        if (stateAnim != "atk1") return;
        viewModel.HeroAnimations[0].ExecuteOnChangeAnimation("idle");
        viewModel.HeroAnimations[1].ExecuteOnChangeAnimation("idle");
        viewModel.ExecuteShowEffectMerge();
    }

    public override void LoadHeroResult(CharFusionViewModel viewModel)
    {
        base.LoadHeroResult(viewModel);
    }

    public override void ShowEffectResult(CharFusionViewModel viewModel)
    {
        base.ShowEffectResult(viewModel);
    }

    public override void ShowEffectMerge(CharFusionViewModel viewModel)
    {
        base.ShowEffectMerge(viewModel);
        viewModel.IsDoneAnim = true;
        // Timer is still null when the merge runs before the main hero has finished loading.
        if (viewModel.Timer != null) viewModel.Timer.Dispose();
    }
}
