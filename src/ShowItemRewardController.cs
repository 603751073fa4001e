using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.common;

/// <summary>
/// This part keeps the initialisation; LoadRewardData is in ShowItemRewardController.LoadRewardData.cs.
/// </summary>
public partial class ShowItemRewardController : ShowItemRewardControllerBase
{
    public override void InitializeShowItemReward(ShowItemRewardViewModel viewModel)
    {
        base.InitializeShowItemReward(viewModel);
    }
}
