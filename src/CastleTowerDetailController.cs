using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the CastleTowerDetail view model: start leads to the battle's deck, with the
/// floor's stamina cost.
/// </summary>
public class CastleTowerDetailController : CastleTowerDetailControllerBase
{

	public override void InitializeCastleTowerDetail(CastleTowerDetailViewModel viewModel)
	{
		base.InitializeCastleTowerDetail(viewModel);
	}

	public override void PrapareToTowerBattle(CastleTowerDetailViewModel viewModel)
	{
		base.PrapareToTowerBattle(viewModel);
		var stage = viewModel.Stage;
		if (stage == null)
		{
			return;
		}
		BattleManager.Instance.InputBattleCastleTower(stage);
		Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleCastleTower;
		Service<UserBattleDeckService>.Instance.Index = 0;
		Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;
		Publish(new OpenScreenCommand
		{
			ContentType = typeof(HeroBattleDeckPrepareViewModel),
			OnCreatedViewModel = vm => ((HeroBattleDeckPrepareViewModel)vm).Stamina = stage.Master.RequireStamina
		});
	}
}
