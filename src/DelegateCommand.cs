/*
 * Marker command with no members, distinguished from others only by type.
 */
using uFrame.MVVM.ViewModels;

public class DelegateCommand : ViewModelCommand
{
}
