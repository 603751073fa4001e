using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the CastleTower view model; setup is left to the base class.
/// </summary>
public class CastleTowerController : CastleTowerControllerBase
{

	public override void InitializeCastleTower(CastleTowerViewModel viewModel)
	{
		base.InitializeCastleTower(viewModel);
	}
}
