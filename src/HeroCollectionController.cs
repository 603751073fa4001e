/*
 * Hands the collection view model to the base initializer unchanged, adding no behavior.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroCollectionController : HeroCollectionControllerBase
{
    public override void InitializeHeroCollection(HeroCollectionViewModel viewModel)
    {
        base.InitializeHeroCollection(viewModel);
    }
}
