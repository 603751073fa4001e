/*
 * Marker command with no members, derived from ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

public class UpdateIconCommand : ViewModelCommand
{
}
