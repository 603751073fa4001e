/*
 * Empty view model command that adds nothing to ViewModelCommand.
 */
using uFrame.MVVM.ViewModels;

public class RefreshArenaPoolListCommand : ViewModelCommand
{
}
