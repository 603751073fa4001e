/*
 * Subclasses the controller base, and its initialization override only calls the base version,
 * adding no setup.
 */
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class DungeonExchangePackController : DungeonExchangePackControllerBase
{

	public override void InitializeDungeonExchangePack(DungeonExchangePackViewModel viewModel)
	{
		base.InitializeDungeonExchangePack(viewModel);
	}
}
