/*
 * Marker command with no fields, derived from the framework's ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

public class AcceptIconCommand : ViewModelCommand
{
}
