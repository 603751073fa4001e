/*
 * Creates empty skill description view models and, on initialization, casts the view model and
 * passes it to an overridable hook. That hook does nothing by default.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

public class SkillDescriptionHeroDetailControllerBase : uFrame.MVVM.Controller
{
    public SkillDescriptionHeroDetailControllerBase()
    {
    
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
    
        base.Initialize(viewModel);
        // The cast throws for any other view model type.
        InitializeSkillDescriptionHeroDetail((SkillDescriptionHeroDetailViewModel)viewModel);
        
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Empty models are created with an empty-string id.
        return new SkillDescriptionHeroDetailViewModel(string.Empty);
    }
    
    public virtual void InitializeSkillDescriptionHeroDetail(SkillDescriptionHeroDetailViewModel viewModel)
    {
        
    }
}
