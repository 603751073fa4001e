/*
 * After base initialization, each ranking icon view model gets its own newly created
 * HeroIconViewModel child.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;

public partial class HeroRankingIconController : HeroRankingIconControllerBase
{
    public override void InitializeHeroRankingIcon(HeroRankingIconViewModel viewModel)
    {
        base.InitializeHeroRankingIcon(viewModel);

        viewModel.HeroIcon = this.CreateViewModel<HeroIconViewModel>();
    }
}
