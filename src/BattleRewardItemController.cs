/*
 * Controller for a single reward entry; initialization is left entirely to the generated base
 * class.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;


public class BattleRewardItemController : BattleRewardItemControllerBase
{
    public override void InitializeBattleRewardItem(BattleRewardItemViewModel viewModel)
    {
        base.InitializeBattleRewardItem(viewModel);
    }
}
