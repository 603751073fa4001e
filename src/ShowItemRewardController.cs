using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.common;

/// <summary>
/// Adds no behaviour to the generated base; LoadRewardData stays empty here.
/// </summary>
public class ShowItemRewardController : ShowItemRewardControllerBase
{
    public override void InitializeShowItemReward(ShowItemRewardViewModel viewModel)
    {
        base.InitializeShowItemReward(viewModel);
    }
}
