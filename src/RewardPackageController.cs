/*
 * Leaves reward package setup entirely to the base controller, adding no behaviour.
 */
using UnityEngine;
using UniRx;

public class RewardPackageController : RewardPackageControllerBase
{
    public override void InitializeRewardPackage(RewardPackageViewModel viewModel)
    {
        base.InitializeRewardPackage(viewModel);
    }
}
