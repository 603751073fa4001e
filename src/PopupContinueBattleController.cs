/*
 * Forwards the continue-battle popup's answer. After the base handler runs, OK calls the view
 * model's Ok and cancel calls its Cancel.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;


public class PopupContinueBattleController : PopupContinueBattleControllerBase
{

    public override void InitializePopupContinueBattle(PopupContinueBattleViewModel viewModel)
    {
        base.InitializePopupContinueBattle(viewModel);
    }

    public override void OkContinue(PopupContinueBattleViewModel viewModel)
    {
        base.OkContinue(viewModel);
        viewModel.Ok();
    }

    public override void CancelContinue(PopupContinueBattleViewModel viewModel)
    {
        base.CancelContinue(viewModel);
        viewModel.Cancel();
    }

}
