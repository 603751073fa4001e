/*
 * Gives each friend hero slot its own hero-animation view model at start, then on every hero load
 * points that animation at the slot's hero and plays its load animation.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class FriendHeroController : FriendHeroControllerBase
{

    public FriendHeroController()
    {
    }

    public override void InitializeFriendHero(FriendHeroViewModel viewModel)
    {
        base.InitializeFriendHero(viewModel);
    }

    public override void OnStart(FriendHeroViewModel viewModel)
    {
        base.OnStart(viewModel);
        viewModel.HeroAnim = this.CreateViewModel<HeroAnimationViewModel>();
    }

    public override void LoadHero(FriendHeroViewModel viewModel)
    {
        base.LoadHero(viewModel);
        // HeroAnim is only assigned in OnStart here, so a load before start finds it null and
        // skips the animation.
        if (viewModel.HeroAnim != null)
        {
            viewModel.HeroAnim.Hero = viewModel.Hero;
            viewModel.HeroAnim.ExecuteOnLoadAnimation(viewModel.Hero);
        }
    }
}
