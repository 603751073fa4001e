/*
 * After base initialization, each ranking animation view model gets its own newly created
 * HeroAnimationViewModel child.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;

public partial class HeroRankingAnimController : HeroRankingAnimControllerBase
{
    public override void InitializeHeroRankingAnim(HeroRankingAnimViewModel viewModel)
    {
        base.InitializeHeroRankingAnim(viewModel);

        viewModel.HeroAnim = this.CreateViewModel<HeroAnimationViewModel>();
    }
}
