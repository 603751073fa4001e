/*
 * Forwards enemy-icon initialization to the base class with nothing added.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroEnemyIconController : HeroEnemyIconControllerBase
{
    public override void InitializeHeroEnemyIcon(HeroEnemyIconViewModel viewModel)
    {
        base.InitializeHeroEnemyIcon(viewModel);
    }
}
