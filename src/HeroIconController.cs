using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroIconController : HeroIconControllerBase
{
    public override void InitializeHeroIcon(HeroIconViewModel viewModel)
    {
        base.InitializeHeroIcon(viewModel);
    }
}
