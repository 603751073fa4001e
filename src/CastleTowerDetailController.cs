using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the CastleTowerDetail view model; setup is left to the base class.
/// </summary>
public class CastleTowerDetailController : CastleTowerDetailControllerBase
{

	public override void InitializeCastleTowerDetail(CastleTowerDetailViewModel viewModel)
	{
		base.InitializeCastleTowerDetail(viewModel);
	}
}
