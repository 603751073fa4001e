/*
 * Field-less ViewModelCommand subclass that a signal can carry.
 */
using uFrame.MVVM.ViewModels;

public class SortLoginAscendingCommand : ViewModelCommand
{
}
