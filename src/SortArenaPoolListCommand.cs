/*
 * An empty ViewModelCommand subclass, told apart from the others only by its type.
 */
using uFrame.MVVM.ViewModels;

public class SortArenaPoolListCommand : ViewModelCommand
{
}
