/*
 * Empty command sent on the replay list's load signal to its load handler.
 */
using uFrame.MVVM.ViewModels;

public class LoadReplayBattleCommand : ViewModelCommand {
}
