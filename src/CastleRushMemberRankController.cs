/*
 * Controller for the member rank view model; its initialization only defers to the base class.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class CastleRushMemberRankController : CastleRushMemberRankControllerBase
{
	public override void InitializeCastleRushMemberRank(CastleRushMemberRankViewModel viewModel)
	{
		base.InitializeCastleRushMemberRank(viewModel);
	}
}
