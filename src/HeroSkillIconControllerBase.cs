/*
 * Controller base for a hero skill icon: Initialize runs base setup, casts to
 * HeroSkillIconViewModel and calls an empty overridable hook, and CreateEmpty builds a view model
 * from an empty string.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class HeroSkillIconControllerBase : Controller
{
    public HeroSkillIconControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroSkillIcon((HeroSkillIconViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroSkillIconViewModel(string.Empty);
    }

    public virtual void InitializeHeroSkillIcon(HeroSkillIconViewModel viewModel)
    {
    }
}
