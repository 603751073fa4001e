/*
 * Empty command sent on a replay row's signal, which starts that replay.
 */
using uFrame.MVVM.ViewModels;

public class GoToBattleReplayCommand : ViewModelCommand {
}
