/*
 * Opens the reward detail popup for a reward row and hands over the row's reward.
 */
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

public class CastleRushRewardItemController : CastleRushRewardItemControllerBase
{
    public override void InitializeCastleRushRewardItem(CastleRushRewardItemViewModel viewModel)
    {
        base.InitializeCastleRushRewardItem(viewModel);
    }

    public override void OpenReward(CastleRushRewardItemViewModel viewModel)
    {
        base.OpenReward(viewModel);

        // OnCreatedViewModel copies this row's Reward into the new popup view model, which its
        // LoadListReward later reads for the package id.
        uFrameKernel.Instance.Publish(new OpenPopupCommand
        {
            ContentType = typeof(CastleRushRewardInfoPopupViewModel),
            OnCreatedViewModel = model =>
            {
                var vm = (CastleRushRewardInfoPopupViewModel)model;
                vm.Reward = viewModel.Reward;
            },
        });
    }
}
