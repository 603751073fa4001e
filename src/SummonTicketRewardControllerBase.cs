/*
 * Connects SummonTicketRewardViewModel's ShowReward command to an overridable ShowReward hook.
 * Initialize casts the view model and calls InitializeSummonTicketReward, which wires the handler.
 * The handler converts the sender with as, so a sender of another type arrives as null.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class  SummonTicketRewardControllerBase : uFrame.MVVM.Controller {
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        InitializeSummonTicketReward(((SummonTicketRewardViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new SummonTicketRewardViewModel(string.Empty);
    }
    
    public virtual void InitializeSummonTicketReward(SummonTicketRewardViewModel viewModel) {
        viewModel.ShowReward.Action = ShowRewardHandler;
    }
    
    public virtual void ShowReward(SummonTicketRewardViewModel viewModel) {
    }
    
    public virtual void ShowRewardHandler(ShowRewardCommand command) {
        ShowReward(command.Sender as SummonTicketRewardViewModel);
    }
}
