/*
 * Concrete hero icon controller; its initialize override only calls the base hook and adds
 * nothing.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;

public class HeroReplayIconController : HeroReplayIconControllerBase
{
    public override void InitializeHeroReplayIcon(HeroReplayIconViewModel viewModel)
    {
        base.InitializeHeroReplayIcon(viewModel);
    }
}
