/*
 * Base controller for the popup confirming that the player leaves a battle. Initialize casts to
 * PopupLeaveBattleViewModel and binds the single OkLeave command. Its handler forwards the sender
 * to an empty virtual OkLeave.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupLeaveBattleControllerBase : uFrame.MVVM.Controller {
    
    public PopupLeaveBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializePopupLeaveBattle(((PopupLeaveBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupLeaveBattleViewModel(string.Empty);
    }
    
    public virtual void InitializePopupLeaveBattle(PopupLeaveBattleViewModel viewModel) {
        viewModel.OkLeave.Action = new System.Action<OkLeaveCommand>(this.OkLeaveHandler);
    }
    
    public virtual void OkLeave(PopupLeaveBattleViewModel viewModel) {
    }
    
    public virtual void OkLeaveHandler(OkLeaveCommand command) {
        // A sender that is not a PopupLeaveBattleViewModel becomes null because of the 'as' cast.
        this.OkLeave((command.Sender as PopupLeaveBattleViewModel));
    }
}
