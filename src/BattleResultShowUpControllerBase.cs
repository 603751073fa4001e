/*
 * Base controller for the battle result show-up view. Initialize casts to
 * BattleResultShowUpViewModel, and InitializeBattleResultShowUp binds the OkResult and ShowRewards
 * commands. Their handlers forward the sender to virtual methods that are empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleResultShowUpControllerBase : uFrame.MVVM.Controller {
    
    public BattleResultShowUpControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of any other type makes this direct cast throw.
        this.InitializeBattleResultShowUp(((BattleResultShowUpViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new BattleResultShowUpViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleResultShowUp(BattleResultShowUpViewModel viewModel) {
        // Replaces any Action already set on these two commands.
        viewModel.OkResult.Action = new System.Action<OkResultCommand>(this.OkResultHandler);
        viewModel.ShowRewards.Action = new System.Action<ShowRewardsCommand>(this.ShowRewardsHandler);
    }
    
    public virtual void OkResult(BattleResultShowUpViewModel viewModel) {
    }
    
    public virtual void ShowRewards(BattleResultShowUpViewModel viewModel) {
    }
    
    public virtual void OkResultHandler(OkResultCommand command) {
        this.OkResult((command.Sender as BattleResultShowUpViewModel));
    }
    
    public virtual void ShowRewardsHandler(ShowRewardsCommand command) {
        this.ShowRewards((command.Sender as BattleResultShowUpViewModel));
    }
}
