/*
 * Command with no payload; MailItemControllerBase routes its sender to ShowSummonTicketReward.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  ShowSummonTicketRewardCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
