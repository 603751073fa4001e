/*
 * Empty command type derived from the framework's ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

public class ShowRewardCommand : ViewModelCommand
{
}
