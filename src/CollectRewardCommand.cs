/*
 * Empty ViewModelCommand subclass that a signal can carry as its payload.
 */
using uFrame.MVVM.ViewModels;

public class CollectRewardCommand : ViewModelCommand
{
}
