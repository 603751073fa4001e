/*
 * A view model command that carries no data beyond what ViewModelCommand holds.
 */
using uFrame.MVVM.ViewModels;

public class CloseArenaStartBattleCommand : ViewModelCommand
{
}
