using uFrame.MVVM;

/// <summary>
/// The lose screens do their work in their views; the controller keeps the generated behaviour.
/// </summary>
public class BattleLoseController : BattleLoseControllerBase
{
    public override void InitializeBattleLose(BattleLoseViewModel viewModel)
    {
        base.InitializeBattleLose(viewModel);
    }

    /// <summary>
    /// The popup is kept and shown again for the next loss: a result shown is one the user has not
    /// continued yet.
    /// </summary>
    public override void ShowBattleResult(BattleEndStatusViewModel viewModel, BattleResultData arg)
    {
        base.ShowBattleResult(viewModel, arg);
        ((BattleLoseViewModel)viewModel).IsRecoverBattle = false;
    }
}
