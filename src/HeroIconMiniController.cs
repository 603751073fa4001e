/*
 * Forwards mini hero icon initialization to the base class, adding nothing.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroIconMiniController : HeroIconMiniControllerBase
{
    public override void InitializeHeroIconMini(HeroIconMiniViewModel viewModel)
    {
        base.InitializeHeroIconMini(viewModel);
    }
}
