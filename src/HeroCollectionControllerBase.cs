/*
 * Controller for HeroCollectionViewModel that binds no commands. Initialize runs the base setup,
 * casts the view model and calls an empty hook.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroCollectionControllerBase : uFrame.MVVM.Controller
{
    
    public HeroCollectionControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The hard cast throws InvalidCastException for any other view model type.
        this.InitializeHeroCollection(((HeroCollectionViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroCollectionViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroCollection(HeroCollectionViewModel viewModel)
    {
    }
}
