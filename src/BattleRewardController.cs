/*
 * Turns a finished battle's result data into the reward list shown on the result screen.
 * ShowBattleResult stores the data, then rebuilds the Rewards collection with one item view model
 * per reward.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
public class BattleRewardController : BattleRewardControllerBase
{
    public override void InitializeBattleReward(BattleRewardViewModel viewModel)
    {
        base.InitializeBattleReward(viewModel);
    }

    public override void ShowBattleResult(BattleEndStatusViewModel viewModel, BattleResultData arg)
    {
        // A null result is ignored, so the previous data and rewards stay as they were.
        if (arg != null)
        {
            viewModel.ResultData = arg;
            // The incoming view model must actually be a BattleRewardViewModel, or this cast
            // throws.
            BattleRewardViewModel battleRewardViewModel = (BattleRewardViewModel)viewModel;
            battleRewardViewModel.Rewards.Clear();
            // A null reward list leaves Rewards empty after the Clear above.
            if (viewModel.ResultData.Rewards != null)
            {
                foreach (var t in viewModel.ResultData.Rewards)
                {
                    BattleRewardItemViewModel model = CreateViewModel<BattleRewardItemViewModel>();
                    model.Reward = t;
                    battleRewardViewModel.Rewards.Add(model);
                }
            }
        }
    }
}
