/*
 * Customises the new-hero screen. On initialize, it gives the view model a new
 * HeroAnimationViewModel after the base setup. On close, it blanks both skin fields, publishes
 * CloseTopLayerCommand through the kernel, and sets the OnCloseNewHeroScreen tutorial trigger.
 */
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.MVVM;
using JsonFx.Json;

public class ShowNewHeroController : ShowNewHeroControllerBase
{
	public override void InitializeShowNewHero(ShowNewHeroViewModel viewModel)
	{
		base.InitializeShowNewHero(viewModel);
		viewModel.HeroAnimation = this.CreateViewModel<HeroAnimationViewModel>();
	}

	public override void CloseShowNewHero(ShowNewHeroViewModel viewModel)
	{
		base.CloseShowNewHero(viewModel);
		viewModel.NewSkinHero = string.Empty;
		viewModel.NewSkinHeroName = string.Empty;
		uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
		TutorialTriggers.Set(TutorialTrigger.OnCloseNewHeroScreen);
	}
}
