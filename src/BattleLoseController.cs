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
}
