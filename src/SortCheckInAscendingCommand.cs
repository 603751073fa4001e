/*
 * Marker command with no fields; identified solely by its type.
 */
using uFrame.MVVM.ViewModels;

public class SortCheckInAscendingCommand : ViewModelCommand
{
}
