/*
 * Controller for buff view models; both initialization and removal are passed straight to the
 * generated base class with nothing added.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;


public class BuffBattleController : BuffBattleControllerBase
{
    public override void InitializeBuffBattle(BuffBattleViewModel viewModel)
    {
        base.InitializeBuffBattle(viewModel);
    }

    public override void RemoveBuffBattle(BuffBattleViewModel viewModel)
    {
        base.RemoveBuffBattle(viewModel);
    }
}
