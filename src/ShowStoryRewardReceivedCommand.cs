/*
 * Empty command object that ExecuteShowStoryRewardReceived sends through the
 * ShowStoryRewardReceived signal.
 */
using uFrame.MVVM.ViewModels;
public class ShowStoryRewardReceivedCommand : ViewModelCommand {
}
