/// <summary>
/// Subclass of the result-show-up base controller whose overrides of InitializeBattleResultShowUp,
/// OkResult and ShowRewards only call the base versions, so its behavior is the base class's.
/// </summary>
public class BattleResultShowUpController : BattleResultShowUpControllerBase {
    public BattleResultShowUpController() {
    }
    
    public override void InitializeBattleResultShowUp(BattleResultShowUpViewModel viewModel) {
        base.InitializeBattleResultShowUp(viewModel);
        

    }
    
    public override void OkResult(BattleResultShowUpViewModel viewModel) {
        base.OkResult(viewModel);
        

    }
    
    public override void ShowRewards(BattleResultShowUpViewModel viewModel) {
        base.ShowRewards(viewModel);
        

    }
    
}
