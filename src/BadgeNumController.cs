/*
 * Controller for the badge-number view model; it adds nothing beyond its base class's
 * initialization.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
public class BadgeNumController : BadgeNumControllerBase
{


    public override void InitializeBadgeNum(BadgeNumViewModel viewModel)
    {
        base.InitializeBadgeNum(viewModel);
    }
}
