/*
 * Controller for mission rewards; initialization is left to the generated base class.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;


public class MissionRewardController : MissionRewardControllerBase
{
    public override void InitializeMissionReward(MissionRewardViewModel viewModel)
    {
        base.InitializeMissionReward(viewModel);
    }
}
