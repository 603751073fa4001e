/// <summary>
/// Base controller for one replay row. Initialize casts the view model and calls
/// InitializeReplayBattleItem, which routes the row's GoToBattleReplay signal to a handler. The
/// handler casts the command's sender back to the row and calls the overridable GoToBattleReplay,
/// which is empty here.
/// </summary>
public class ReplayBattleItemControllerBase : uFrame.MVVM.Controller {
    
    public ReplayBattleItemControllerBase() {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeReplayBattleItem(((ReplayBattleItemViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new ReplayBattleItemViewModel(string.Empty);
    }
    
    public virtual void InitializeReplayBattleItem(ReplayBattleItemViewModel viewModel) {
        viewModel.GoToBattleReplay.Action = this.GoToBattleReplayHandler;
    }
    
    public virtual void GoToBattleReplay(ReplayBattleItemViewModel viewModel) {
    }
    
    public virtual void GoToBattleReplayHandler(GoToBattleReplayCommand command) {
        this.GoToBattleReplay(command.Sender as ReplayBattleItemViewModel);
    }
}
