using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Adds no behaviour; LoadRewardData keeps the empty base.
/// </summary>
public class ShowMultipleRewardItemController : ShowMultipleRewardItemControllerBase
{
    public override void InitializeShowMultipleRewardItem(ShowMultipleRewardItemViewModel viewModel)
    {
        base.InitializeShowMultipleRewardItem(viewModel);
    }
}
