/// <summary>
/// Base controller for the replay list. Initialize casts the view model and calls
/// InitializeReplayBattle, which points the load and close signals at their handlers. Each handler
/// casts the command's sender back to the list view model and calls an overridable method that is
/// empty here.
/// </summary>
public class ReplayBattleControllerBase : uFrame.MVVM.Controller {
    
    public ReplayBattleControllerBase() {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeReplayBattle(((ReplayBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new ReplayBattleViewModel(string.Empty);
    }
    
    public virtual void InitializeReplayBattle(ReplayBattleViewModel viewModel) {
        viewModel.LoadReplayBattle.Action = this.LoadReplayBattleHandler;
        viewModel.CloseReplayBattle.Action = this.CloseReplayBattleHandler;
    }
    
    public virtual void LoadReplayBattle(ReplayBattleViewModel viewModel) {
    }
    
    public virtual void CloseReplayBattle(ReplayBattleViewModel viewModel) {
    }
    
    public virtual void LoadReplayBattleHandler(LoadReplayBattleCommand command) {
        // The "as" cast yields null if the sender is another type, so the override gets null
        // rather than an exception.
        this.LoadReplayBattle(command.Sender as ReplayBattleViewModel);
    }
    
    public virtual void CloseReplayBattleHandler(CloseReplayBattleCommand command) {
        this.CloseReplayBattle(command.Sender as ReplayBattleViewModel);
    }
}
