using uFrame.MVVM;

/// <summary>
/// The screens that list resources subscribe to SelectThisResource themselves; the controller
/// keeps the generated behaviour.
/// </summary>
public class GameResourceController : GameResourceControllerBase
{
    public override void InitializeGameResource(GameResourceViewModel viewModel)
    {
        base.InitializeGameResource(viewModel);
    }
}
