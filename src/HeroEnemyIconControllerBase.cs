/*
 * Controller for HeroEnemyIconViewModel layered on HeroIconController. After the parent's
 * Initialize it only calls an empty hook, adding no commands.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroEnemyIconControllerBase : HeroIconController
{
    
    public HeroEnemyIconControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Throws InvalidCastException unless the view model is a HeroEnemyIconViewModel.
        this.InitializeHeroEnemyIcon(((HeroEnemyIconViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroEnemyIconViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroEnemyIcon(HeroEnemyIconViewModel viewModel)
    {
    }
}
