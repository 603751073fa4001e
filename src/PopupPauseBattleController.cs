/*
 * Maps the pause popup's buttons onto the current battle. Quit sends a QuitCommand, cancel resumes
 * play, and continue runs a pause-when-quitting command before returning to the battle.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;


public class PopupPauseBattleController : PopupPauseBattleControllerBase
{
    public override void InitializePopupPauseBattle(PopupPauseBattleViewModel viewModel)
    {
        base.InitializePopupPauseBattle(viewModel);
    }

    public override void OkQuit(PopupPauseBattleViewModel viewModel)
    {
        // Each handler runs the generated base handler first, then acts on BattleManager's current
        // battle view model.
        base.OkQuit(viewModel);
        BattleManager.Instance.battleViewModel.Execute(new QuitCommand());
    }

    public override void CancelQuit(PopupPauseBattleViewModel viewModel)
    {
        base.CancelQuit(viewModel);
        BattleManager.Instance.battleViewModel.ResumeBattle();
    }

    public override void ContinueQuit(PopupPauseBattleViewModel viewModel)
    {
        base.ContinueQuit(viewModel);
        BattleManager.Instance.battleViewModel.Execute(new PauseWhenQuitBattleCommand());
        BattleManager.Instance.battleViewModel.BackBattle();
    }
}
