/*
 * Base controller for the battle-win screen. Initialize runs the inherited battle-end setup and
 * then casts to BattleWinViewModel, so the view model must be of both types. InitializeBattleWin
 * binds nothing.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleWinControllerBase : BattleEndStatusController {
    
    public BattleWinControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBattleWin(((BattleWinViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new BattleWinViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleWin(BattleWinViewModel viewModel) {
    }
}
