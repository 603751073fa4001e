using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Adds no behaviour; LoadRewardData keeps the empty base.
/// </summary>
public class ShowMultipleRewardController : ShowMultipleRewardControllerBase
{
    public override void InitializeShowMultipleReward(ShowMultipleRewardViewModel viewModel)
    {
        base.InitializeShowMultipleReward(viewModel);
    }
}
