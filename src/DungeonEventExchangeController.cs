using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the DungeonEventExchange view model; setup is left to the base class.
/// </summary>
public class DungeonEventExchangeController : DungeonEventExchangeControllerBase
{

	public override void InitializeDungeonEventExchange(DungeonEventExchangeViewModel viewModel)
	{
		base.InitializeDungeonEventExchange(viewModel);
	}
}
