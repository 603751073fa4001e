/*
 * Field-less command type derived from the framework's ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

public class KickCommand : ViewModelCommand
{
}
