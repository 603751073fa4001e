/*
 * Empty command class, distinguished from others only by type.
 */
using uFrame.MVVM.ViewModels;

public class SortLoginDescendingCommand : ViewModelCommand
{
}
