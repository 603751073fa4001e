/*
 * Declares an empty ViewModelCommand whose type alone identifies the command.
 */
using uFrame.MVVM.ViewModels;

public class ShowArenaStartBattleCommand : ViewModelCommand
{
}
