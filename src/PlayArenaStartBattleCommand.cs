/*
 * Carries nothing beyond the inherited ViewModelCommand members, such as Sender.
 */
using uFrame.MVVM.ViewModels;

public class PlayArenaStartBattleCommand : ViewModelCommand
{
}
