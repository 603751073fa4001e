/*
 * Controller for the compute-badge-number view model; it adds nothing beyond its base class's
 * initialization.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
public class ComputeBadgeNumController : ComputeBadgeNumControllerBase
{


    public override void InitializeComputeBadgeNum(ComputeBadgeNumViewModel viewModel)
    {
        base.InitializeComputeBadgeNum(viewModel);
    }
}
