/*
 * Concrete controller for the skill description popup; initialization only calls the base.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Services;

public class SkillDescriptionHeroDetailController : SkillDescriptionHeroDetailControllerBase
{
    public override void InitializeSkillDescriptionHeroDetail(SkillDescriptionHeroDetailViewModel viewModel)
    {
        
        base.InitializeSkillDescriptionHeroDetail(viewModel);
    }
}
