/*
 * Base controller for the popup that offers to continue a battle. Initialize casts to
 * PopupContinueBattleViewModel and binds the CancelContinue and OkContinue commands. Each handler
 * forwards the sender to a virtual method that is empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupContinueBattleControllerBase : uFrame.MVVM.Controller {
    
    public PopupContinueBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type makes this direct cast throw.
        this.InitializePopupContinueBattle(((PopupContinueBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupContinueBattleViewModel(string.Empty);
    }
    
    public virtual void InitializePopupContinueBattle(PopupContinueBattleViewModel viewModel) {
        viewModel.CancelContinue.Action = new System.Action<CancelContinueCommand>(this.CancelContinueHandler);
        viewModel.OkContinue.Action = new System.Action<OkContinueCommand>(this.OkContinueHandler);
    }
    
    public virtual void CancelContinue(PopupContinueBattleViewModel viewModel) {
    }
    
    public virtual void OkContinue(PopupContinueBattleViewModel viewModel) {
    }
    
    public virtual void CancelContinueHandler(CancelContinueCommand command) {
        // Only the sender is passed on, cast with 'as', so a sender of another type arrives as
        // null. The OkContinue handler does the same.
        this.CancelContinue((command.Sender as PopupContinueBattleViewModel));
    }
    
    public virtual void OkContinueHandler(OkContinueCommand command) {
        this.OkContinue((command.Sender as PopupContinueBattleViewModel));
    }
}
