/*
 * Fills the rank info popup's five lists (easy and normal rewards, rank scores, easy and normal
 * score points) from CastleRushService and closes the popup through the kernel. Each Load method
 * builds child view models only when its target list is empty, so the data is fetched and wrapped
 * once per popup view model and later calls keep the existing items. Reward and score point
 * entries go through two small factory helpers that create a child view model and attach the raw
 * record.
 */
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

public class CastleRushRankInfoPopupController : CastleRushRankInfoPopupControllerBase
{
    public override void InitializeCastleRushRankInfoPopup(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.InitializeCastleRushRankInfoPopup(viewModel);
    }

    public override void LoadRewardEasy(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.LoadRewardEasy(viewModel);

        // A non-empty list is left as is; for example, calling this twice adds the service items
        // once, not twice.
        if (viewModel.ListRewardEasy.Count == 0)
        {
            var list = Service<CastleRushService>.Instance.GetListRewardEasy();

            foreach (var item in list)
            {
                var vm = CreateRewardItem(item);
                viewModel.ListRewardEasy.Add(vm);
            }
        }
    }

    public override void LoadRewardNormal(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.LoadRewardNormal(viewModel);

        if (viewModel.ListRewardNormal.Count == 0)
        {
            var list = Service<CastleRushService>.Instance.GetListRewardNormal();

            foreach (var item in list)
            {
                var vm = CreateRewardItem(item);
                viewModel.ListRewardNormal.Add(vm);
            }
        }
    }

    public override void LoadRankScore(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.LoadRankScore(viewModel);

        // Score rows are built inline here rather than through a helper, with each service item
        // stored directly as the row's Info.
        if (viewModel.ListRankScore.Count == 0)
        {
            var list = Service<CastleRushService>.Instance.GetListRankScore();

            foreach (var item in list)
            {
                var vm = this.CreateViewModel<CastleRushRankScoreViewModel>();
                vm.Info = item;

                viewModel.ListRankScore.Add(vm);
            }
        }
    }

    public override void LoadRankPointEasy(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.LoadRankPointEasy(viewModel);

        if (viewModel.ListRankPointEasy.Count == 0)
        {
            var list = Service<CastleRushService>.Instance.GetListScorePointEasy();

            foreach (var item in list)
            {
                var vm = CreateScorePointItem(item);
                viewModel.ListRankPointEasy.Add(vm);
            }
        }
    }

    public override void LoadRankPointNormal(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.LoadRankPointNormal(viewModel);

        if (viewModel.ListRankPointNormal.Count == 0)
        {
            var list = Service<CastleRushService>.Instance.GetListScorePointNormal();

            foreach (var item in list)
            {
                var vm = CreateScorePointItem(item);
                viewModel.ListRankPointNormal.Add(vm);
            }
        }
    }

    /// <summary>
    /// Shared by both reward lists: creates a reward item view model and stores the record in its
    /// Reward.
    /// </summary>
    private CastleRushRewardItemViewModel CreateRewardItem(RewardInRush reward)
    {
        var vm = this.CreateViewModel<CastleRushRewardItemViewModel>();
        vm.Reward = reward;

        return vm;
    }

    /// <summary>
    /// Shared by both score point lists; the same view model type serves easy and normal
    /// difficulty.
    /// </summary>
    private CastleRushRankPointViewModel CreateScorePointItem(RushDifficultyArgument info)
    {
        var vm = this.CreateViewModel<CastleRushRankPointViewModel>();
        vm.Info = info;

        return vm;
    }

    public override void Close(CastleRushRankInfoPopupViewModel viewModel)
    {
        base.Close(viewModel);

        // Publishing ClosePopupCommand with this content type closes this popup, after the base
        // Close has run.
        uFrameKernel.Instance.Publish(new ClosePopupCommand { ContentType = typeof(CastleRushRankInfoPopupViewModel) });
    }
}
