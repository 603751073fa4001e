/*
 * Controller logic for the hero skin screen. When the init command arrives, it empties the skin
 * item list and creates the animation and icon child view models through a coroutine if either is
 * missing. It then hands the parameter hero to both children and runs their load commands. A
 * change-skin command is forwarded to the animation child as the skin value's text, and is dropped
 * while that child is missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using uFrame.MVVM;

public class HeroSkinController : HeroSkinControllerBase
{
    public override void InitializeHeroSkin(HeroSkinViewModel viewModel)
    {
        base.InitializeHeroSkin(viewModel);
        
    }
    
    private IEnumerator LoadComponents(HeroSkinViewModel viewModel)
    {
        var heroAnimation = this.CreateViewModel<HeroAnimationViewModel>();
        viewModel.HeroAnimation = heroAnimation;

        var heroIcon = this.CreateViewModel<HeroIconViewModel>();
        viewModel.HeroIcon = heroIcon;

        yield return null;
    }

    private void LoadComponentsComplete(HeroSkinViewModel viewModel)
    {
        // With no parameter hero, the children stay created but are left unfilled.
        if (viewModel.ParamUserHero != null)
        {
            viewModel.HeroAnimation.Hero = viewModel.ParamUserHero;
            viewModel.HeroAnimation.ExecuteOnLoadAnimation(viewModel.ParamUserHero);

            viewModel.HeroIcon.Hero = viewModel.ParamUserHero;
            viewModel.HeroIcon.ExecuteOnInitHeroIcon();
        }
    }

    public override void OnInitHeroSkinModel(HeroSkinViewModel viewModel)
    {
        base.OnInitHeroSkinModel(viewModel);

        viewModel.SkinItemList.Clear();

        // Both children are recreated if either one is null, replacing one that already exists;
        // the completion step runs from the observable's completion callback, after the coroutine
        // has finished.
        if(viewModel.HeroAnimation == null || viewModel.HeroIcon == null)
        {
            Observable.FromCoroutine(() => LoadComponents(viewModel))
                .Subscribe(i =>
                {
                    // Empty
                }, () =>
                {
                    LoadComponentsComplete(viewModel);
                });
        }
        else
        {
            LoadComponentsComplete(viewModel);
        }
    }

    private void OnClickSkinItem(HeroSkinViewModel viewModel, HeroSkinItemViewModel item)
    {

    }

    public override void OnHeroChangeSkin(HeroSkinViewModel viewModel, SkinType arg)
    {
        base.OnHeroChangeSkin(viewModel, arg);

        if(viewModel.HeroAnimation == null)
        {
            return;
        }

        viewModel.HeroAnimation.ExecuteOnChangeSkin(arg.ToString());
    }
}
