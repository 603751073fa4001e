/*
 * Controller for hero equipment view models, with construction and initialization left wholly to
 * the base class.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;


public class HeroEquipController : HeroEquipControllerBase
{

    public HeroEquipController()
    {
    }

    public override void InitializeHeroEquip(HeroEquipViewModel viewModel)
    {
        base.InitializeHeroEquip(viewModel);
    }
    
}
