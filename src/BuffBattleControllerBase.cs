/*
 * Base controller for a battle buff view. Initialize casts to BuffBattleViewModel and binds the
 * RemoveBuffBattle command. Its handler passes the sender on to an empty virtual RemoveBuffBattle.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BuffBattleControllerBase : uFrame.MVVM.Controller {
    
    public BuffBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBuffBattle(((BuffBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new BuffBattleViewModel(string.Empty);
    }
    
    public virtual void InitializeBuffBattle(BuffBattleViewModel viewModel) {
        viewModel.RemoveBuffBattle.Action = new System.Action<RemoveBuffBattleCommand>(this.RemoveBuffBattleHandler);
    }
    
    public virtual void RemoveBuffBattle(BuffBattleViewModel viewModel) {
    }
    
    public virtual void RemoveBuffBattleHandler(RemoveBuffBattleCommand command) {
        // 'as' yields null when the sender is not a BuffBattleViewModel, and that null is passed
        // on.
        this.RemoveBuffBattle((command.Sender as BuffBattleViewModel));
    }
}
