using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the CastleTower view model: the detail shows the tower's current floor, the first
/// open floor not yet cleared; the rewards show the tower's floors, each with what it gives.
/// </summary>
public class CastleTowerController : CastleTowerControllerBase
{

	public override void InitializeCastleTower(CastleTowerViewModel viewModel)
	{
		base.InitializeCastleTower(viewModel);
	}

	public override void ShowTowerDetail(CastleTowerViewModel viewModel)
	{
		base.ShowTowerDetail(viewModel);
		viewModel.Stage = Service<TowerService>.Instance.GetOpenUnClearTowerStage();
		Publish(new OpenPopupCommand
		{
			ContentType = typeof(CastleTowerDetailViewModel),
			BeforeShow = detail => ((CastleTowerDetailViewModel)detail).Stage = viewModel.Stage
		});
	}

	public override void ShowTowerRewards(CastleTowerViewModel viewModel)
	{
		base.ShowTowerRewards(viewModel);
		Publish(new OpenPopupCommand
		{
			ContentType = typeof(CastleTowerListViewModel)
		});
	}
}
