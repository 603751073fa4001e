/*
 * Empty command class that a signal can carry with no data.
 */
using uFrame.MVVM.ViewModels;

public class LoadListCheckInCommand : ViewModelCommand
{
}
