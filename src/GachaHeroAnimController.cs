/*
 * Adds nothing to its base controller; the gacha hero view model is initialized entirely by the
 * base class.
 */
using System;
using uFrame.MVVM;
using UnityEngine;

using Object = UnityEngine.Object;

public class GachaHeroAnimController : GachaHeroAnimControllerBase
{
    public override void InitializeGachaHeroAnim(GachaHeroAnimViewModel viewModel)
    {
        base.InitializeGachaHeroAnim(viewModel);
    }
}
