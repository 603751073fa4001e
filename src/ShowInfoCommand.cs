/*
 * Parameterless marker command with no state of its own.
 */
using uFrame.MVVM.ViewModels;

public class ShowInfoCommand : ViewModelCommand
{
}
