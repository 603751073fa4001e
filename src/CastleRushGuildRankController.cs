/*
 * Controller for the guild rank view model that adds nothing beyond the base initialization.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class CastleRushGuildRankController : CastleRushGuildRankControllerBase
{
	public override void InitializeCastleRushGuildRank(CastleRushGuildRankViewModel viewModel)
	{
		base.InitializeCastleRushGuildRank(viewModel);
	}
}
