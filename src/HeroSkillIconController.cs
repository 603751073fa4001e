/*
 * Controller for hero skill icon view models; its constructor is empty and initialization simply
 * defers to the base class.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class HeroSkillIconController : HeroSkillIconControllerBase
{

    public HeroSkillIconController()
    {
    }

    public override void InitializeHeroSkillIcon(HeroSkillIconViewModel viewModel)
    {
        base.InitializeHeroSkillIcon(viewModel);
    }
    
}
