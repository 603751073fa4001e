/*
 * Base controller for the battle-lose screen. It extends BattleEndStatusController, so the lose
 * screen also gets the battle-end commands and their behavior. Initialize runs the inherited setup
 * first and then binds the five lose-screen commands. Each lose handler casts the sender and calls
 * an empty virtual method that subclasses override.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleLoseControllerBase : BattleEndStatusController {
    
    public BattleLoseControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The inherited Initialize has already cast this object to BattleEndStatusViewModel. The
        // view model must therefore be of both types, or one of the two casts throws.
        this.InitializeBattleLose(((BattleLoseViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        // Overrides the parent's CreateEmpty, so the blank view model is of the lose type.
        return new BattleLoseViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleLose(BattleLoseViewModel viewModel) {
        viewModel.HandleBack.Action = new System.Action<HandleBackCommand>(this.HandleBackHandler);
        viewModel.HandleOpenGachaTop.Action = new System.Action<HandleOpenGachaTopCommand>(this.HandleOpenGachaTopHandler);
        viewModel.HandleOpenHeroMenu.Action = new System.Action<HandleOpenHeroMenuCommand>(this.HandleOpenHeroMenuHandler);
        viewModel.OpenPopUpHelpUserStrengthen.Action = new System.Action<OpenPopUpHelpUserStrengthenCommand>(this.OpenPopUpHelpUserStrengthenHandler);
        viewModel.HandleContinue.Action = new System.Action<HandleContinueCommand>(this.HandleContinueHandler);
    }
    
    public virtual void HandleBack(BattleLoseViewModel viewModel) {
    }
    
    public virtual void HandleOpenGachaTop(BattleLoseViewModel viewModel) {
    }
    
    public virtual void HandleOpenHeroMenu(BattleLoseViewModel viewModel) {
    }
    
    public virtual void OpenPopUpHelpUserStrengthen(BattleLoseViewModel viewModel) {
    }
    
    public virtual void HandleContinue(BattleLoseViewModel viewModel) {
    }
    
    public virtual void HandleBackHandler(HandleBackCommand command) {
        // Each lose handler forwards only the sender, cast with 'as', so a sender of another type
        // reaches the virtual method as null.
        this.HandleBack((command.Sender as BattleLoseViewModel));
    }
    
    public virtual void HandleOpenGachaTopHandler(HandleOpenGachaTopCommand command) {
        this.HandleOpenGachaTop((command.Sender as BattleLoseViewModel));
    }
    
    public virtual void HandleOpenHeroMenuHandler(HandleOpenHeroMenuCommand command) {
        this.HandleOpenHeroMenu((command.Sender as BattleLoseViewModel));
    }
    
    public virtual void OpenPopUpHelpUserStrengthenHandler(OpenPopUpHelpUserStrengthenCommand command) {
        this.OpenPopUpHelpUserStrengthen((command.Sender as BattleLoseViewModel));
    }
    
    public virtual void HandleContinueHandler(HandleContinueCommand command) {
        this.HandleContinue((command.Sender as BattleLoseViewModel));
    }
}
