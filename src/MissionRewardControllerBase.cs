/*
 * Base controller for the mission reward view. It creates blank MissionRewardViewModel instances
 * and casts in Initialize, while InitializeMissionReward binds no commands.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class MissionRewardControllerBase : uFrame.MVVM.Controller {
    
    public MissionRewardControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeMissionReward(((MissionRewardViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new MissionRewardViewModel(string.Empty);
    }
    
    public virtual void InitializeMissionReward(MissionRewardViewModel viewModel) {
    }
}
