/*
 * Keeps the base initialization of the heroes-of-bag view model, adding nothing.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroesOfBagController : HeroesOfBagControllerBase
{
    public override void InitializeHeroesOfBag(HeroesOfBagViewModel viewModel)
    {
        base.InitializeHeroesOfBag(viewModel);
    }
}
