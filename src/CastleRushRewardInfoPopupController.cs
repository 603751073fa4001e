/*
 * Shows the contents of one castle rush reward package and closes its popup on request.
 */
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

public class CastleRushRewardInfoPopupController : CastleRushRewardInfoPopupControllerBase
{
    public override void InitializeCastleRushRewardInfoPopup(CastleRushRewardInfoPopupViewModel viewModel)
    {
        base.InitializeCastleRushRewardInfoPopup(viewModel);
    }

    public override void Close(CastleRushRewardInfoPopupViewModel viewModel)
    {
        base.Close(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand { ContentType = typeof(CastleRushRewardInfoPopupViewModel) });
    }

   public override void LoadListReward(CastleRushRewardInfoPopupViewModel viewModel)
    {
        base.LoadListReward(viewModel);

        // Cleared first, unlike the rank lists, so each load rebuilds the list for the current
        // Reward rather than appending to it.
        viewModel.ListReward.Clear();

        // Reward must already be set (the reward item controller passes it when opening this
        // popup); its package id looks up the master package whose Rewards become child rows.
        var reward = Service<RewardService>.Instance.GetMasterRewardPackageById(viewModel.Reward.RewardPackageId);

        foreach (var item in reward.Rewards)
        {
            var vm = this.CreateViewModel<RewardPackageChildViewModel>();
            vm.Reward = item;
            viewModel.ListReward.Add(vm);
        }
    }
}
