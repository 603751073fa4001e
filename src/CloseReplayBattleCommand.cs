/*
 * Empty command sent on the replay list's close signal and passed to the list controller's close
 * handler.
 */
using uFrame.MVVM.ViewModels;

public class CloseReplayBattleCommand : ViewModelCommand {
}
