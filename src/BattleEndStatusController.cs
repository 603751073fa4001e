/*
 * Fills in the battle-end screen. ShowBattleResult stores the result on the view model and sets
 * the time scale back to 1. LoadHeroLeader puts the result's leader hero into a hero animation
 * view model, reusing the one already there.
 */
using uFrame.MVVM;

public class BattleEndStatusController : BattleEndStatusControllerBase {
    public BattleEndStatusController() {
    }
    
    public override void InitializeBattleEndStatus(BattleEndStatusViewModel viewModel) {
        base.InitializeBattleEndStatus(viewModel);
        

    }
    
    public override void ShowBattleResult(BattleEndStatusViewModel viewModel, BattleResultData arg) {
        base.ShowBattleResult(viewModel, arg);
        viewModel.ResultData = arg;
        // The time scale is set to 1 each time a result is shown, whatever value it had during the
        // battle.
        TimeHelper.TimeScale = 1;
    }
    
    public override void GoContinue(BattleEndStatusViewModel viewModel, GoContinueCommand arg) {
        base.GoContinue(viewModel, arg);
    }
    
    public override void LoadHeroLeader(BattleEndStatusViewModel viewModel, LoadHeroLeaderCommand arg) {
        base.LoadHeroLeader(viewModel, arg);

        // Only the first call creates the leader view model; later calls reuse it. ResultData must
        // already be set by ShowBattleResult, or reading its Leader throws on null.
        if (viewModel.HeroLeader == null)
            viewModel.HeroLeader = this.CreateViewModel<HeroAnimationViewModel>();
        
        viewModel.HeroLeader.Hero = viewModel.ResultData.Leader;
        viewModel.HeroLeader = viewModel.HeroLeader;
    }
    
    public override void GoHome(BattleEndStatusViewModel viewModel, GoHomeCommand arg) {
        base.GoHome(viewModel, arg);
        

    }
    
}
