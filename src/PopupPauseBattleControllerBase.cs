/*
 * Base controller for the battle pause popup. Initialize casts to PopupPauseBattleViewModel and
 * binds three commands: OkQuit, ContinueQuit and CancelQuit. Each handler forwards only the sender
 * to a virtual method that is empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class PopupPauseBattleControllerBase : uFrame.MVVM.Controller {
    
    public PopupPauseBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type makes this direct cast throw.
        this.InitializePopupPauseBattle(((PopupPauseBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new PopupPauseBattleViewModel(string.Empty);
    }
    
    public virtual void InitializePopupPauseBattle(PopupPauseBattleViewModel viewModel) {
        // Each command's existing Action, if any, is replaced here.
        viewModel.OkQuit.Action = new System.Action<OkQuitCommand>(this.OkQuitHandler);
        viewModel.ContinueQuit.Action = new System.Action<ContinueQuitCommand>(this.ContinueQuitHandler);
        viewModel.CancelQuit.Action = new System.Action<CancelQuitCommand>(this.CancelQuitHandler);
    }
    
    public virtual void OkQuit(PopupPauseBattleViewModel viewModel) {
    }
    
    public virtual void ContinueQuit(PopupPauseBattleViewModel viewModel) {
    }
    
    public virtual void CancelQuit(PopupPauseBattleViewModel viewModel) {
    }
    
    public virtual void OkQuitHandler(OkQuitCommand command) {
        // The command object is dropped and the sender is cast with 'as', so a sender of another
        // type arrives as null. The other two handlers work the same way.
        this.OkQuit((command.Sender as PopupPauseBattleViewModel));
    }
    
    public virtual void ContinueQuitHandler(ContinueQuitCommand command) {
        this.ContinueQuit((command.Sender as PopupPauseBattleViewModel));
    }
    
    public virtual void CancelQuitHandler(CancelQuitCommand command) {
        this.CancelQuit((command.Sender as PopupPauseBattleViewModel));
    }
}
