/*
 * Controller for the rank score row view model; initialization only defers to the base class.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class CastleRushRankScoreController : CastleRushRankScoreControllerBase
{
	public override void InitializeCastleRushRankScore(CastleRushRankScoreViewModel viewModel)
	{
		base.InitializeCastleRushRankScore(viewModel);
	}
}
