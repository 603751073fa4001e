/*
 * Controller for the rank point row view model; initialization only defers to the base class.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class CastleRushRankPointController : CastleRushRankPointControllerBase
{
	public override void InitializeCastleRushRankPoint(CastleRushRankPointViewModel viewModel)
	{
		base.InitializeCastleRushRankPoint(viewModel);
	}
}
