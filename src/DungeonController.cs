using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the Dungeon view model; setup is left to the base class.
/// </summary>
public class DungeonController : DungeonControllerBase
{

	public override void InitializeDungeon(DungeonViewModel viewModel)
	{
		base.InitializeDungeon(viewModel);
	}
}
