using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the DungeonCommonExchange view model; setup is left to the base class.
/// </summary>
public class DungeonCommonExchangeController : DungeonCommonExchangeControllerBase
{

	public override void InitializeDungeonCommonExchange(DungeonCommonExchangeViewModel viewModel)
	{
		base.InitializeDungeonCommonExchange(viewModel);
	}
}
