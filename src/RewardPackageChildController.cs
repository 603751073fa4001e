/*
 * Controller for a single reward package entry; its initialization adds nothing to the base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class RewardPackageChildController : RewardPackageChildControllerBase
{
	public override void InitializeRewardPackageChild(RewardPackageChildViewModel viewModel)
	{
		base.InitializeRewardPackageChild(viewModel);
	}
}
