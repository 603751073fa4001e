using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroListController : HeroListControllerBase
{
    public override void InitializeHeroList(HeroListViewModel viewModel)
    {
        base.InitializeHeroList(viewModel);
    }
}
