/*
 * Controller for the battle-win view model; initialization is left entirely to the generated base
 * class.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class BattleWinController : BattleWinControllerBase
{
    public override void InitializeBattleWin(BattleWinViewModel viewModel)
    {
        base.InitializeBattleWin(viewModel);
    }
}
