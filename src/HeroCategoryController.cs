/*
 * Hero category controller whose initialize and click handlers each call the base implementation
 * and add no behaviour of their own.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

public class HeroCategoryController : HeroCategoryControllerBase
{
    public override void InitializeHeroCategory(HeroCategoryViewModel viewModel)
    {
        base.InitializeHeroCategory(viewModel);
    }

    public override void ClickThisCategory(HeroCategoryViewModel viewModel)
    {
        base.ClickThisCategory(viewModel);
    }
}
