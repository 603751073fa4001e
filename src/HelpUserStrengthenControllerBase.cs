/*
 * Base controller for the help-user-strengthen view. Initialize casts to
 * HelpUserStrengthenViewModel and binds four commands: OnContinue, OnHeroMenu, OnBack and
 * OnGachaTop. Each handler forwards only the sender, cast with 'as', to a virtual method that is
 * empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HelpUserStrengthenControllerBase : uFrame.MVVM.Controller {
    
    public HelpUserStrengthenControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of another type throws before any command is
        // bound.
        this.InitializeHelpUserStrengthen(((HelpUserStrengthenViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new HelpUserStrengthenViewModel(string.Empty);
    }
    
    public virtual void InitializeHelpUserStrengthen(HelpUserStrengthenViewModel viewModel) {
        // Setting Action replaces any handler already attached to each of these commands.
        viewModel.OnContinue.Action = new System.Action<OnContinueCommand>(this.OnContinueHandler);
        viewModel.OnHeroMenu.Action = new System.Action<OnHeroMenuCommand>(this.OnHeroMenuHandler);
        viewModel.OnBack.Action = new System.Action<OnBackCommand>(this.OnBackHandler);
        viewModel.OnGachaTop.Action = new System.Action<OnGachaTopCommand>(this.OnGachaTopHandler);
    }
    
    public virtual void OnContinue(HelpUserStrengthenViewModel viewModel) {
    }
    
    public virtual void OnHeroMenu(HelpUserStrengthenViewModel viewModel) {
    }
    
    public virtual void OnBack(HelpUserStrengthenViewModel viewModel) {
    }
    
    public virtual void OnGachaTop(HelpUserStrengthenViewModel viewModel) {
    }
    
    public virtual void OnContinueHandler(OnContinueCommand command) {
        // Every handler in this class drops the command object and passes only the sender. A
        // sender of another type becomes null.
        this.OnContinue((command.Sender as HelpUserStrengthenViewModel));
    }
    
    public virtual void OnHeroMenuHandler(OnHeroMenuCommand command) {
        this.OnHeroMenu((command.Sender as HelpUserStrengthenViewModel));
    }
    
    public virtual void OnBackHandler(OnBackCommand command) {
        this.OnBack((command.Sender as HelpUserStrengthenViewModel));
    }
    
    public virtual void OnGachaTopHandler(OnGachaTopCommand command) {
        this.OnGachaTop((command.Sender as HelpUserStrengthenViewModel));
    }
}
