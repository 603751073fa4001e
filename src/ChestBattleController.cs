/*
 * Controller for chest view models; initialization and the click handler both defer entirely to
 * the generated base class, adding nothing here.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;


public class ChestBattleController : ChestBattleControllerBase
{
    public override void InitializeChestBattle(ChestBattleViewModel viewModel)
    {
        base.InitializeChestBattle(viewModel);
    }

    public override void OnClickChestBattle(ChestBattleViewModel viewModel)
    {
        base.OnClickChestBattle(viewModel);
    }
}
