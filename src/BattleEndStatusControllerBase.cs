/*
 * Base controller for the battle-end screen that connects each command on a
 * BattleEndStatusViewModel to a handler. Initialize casts the view model and calls
 * InitializeBattleEndStatus, which sets the Action of all five commands. When a command runs, its
 * handler casts the sender back to BattleEndStatusViewModel and forwards to a virtual method. The
 * virtual methods here are empty, so subclasses supply the behavior.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleEndStatusControllerBase : uFrame.MVVM.Controller {
    
    public BattleEndStatusControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // This is a direct cast, so a view model of any other type throws InvalidCastException
        // here, before any command is bound.
        this.InitializeBattleEndStatus(((BattleEndStatusViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        // Returns a blank BattleEndStatusViewModel built with an empty string.
        return new BattleEndStatusViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleEndStatus(BattleEndStatusViewModel viewModel) {
        // Assigning Action replaces whatever handler the command held before.
        viewModel.ShowBattleResult.Action = new System.Action<ShowBattleResultCommand>(this.ShowBattleResultHandler);
        viewModel.GoContinue.Action = new System.Action<GoContinueCommand>(this.GoContinueHandler);
        viewModel.LoadHeroLeader.Action = new System.Action<LoadHeroLeaderCommand>(this.LoadHeroLeaderHandler);
        viewModel.CheckGoContinueOrOpenReward.Action = new System.Action<CheckGoContinueOrOpenRewardCommand>(this.CheckGoContinueOrOpenRewardHandler);
        viewModel.GoHome.Action = new System.Action<GoHomeCommand>(this.GoHomeHandler);
    }
    
    public virtual void CheckGoContinueOrOpenReward(BattleEndStatusViewModel viewModel) {
    }
    
    public virtual void ShowBattleResultHandler(ShowBattleResultCommand command) {
        // The 'as' cast gives null for a sender of another type, so the override gets null rather
        // than an exception. This handler passes command.Argument, the BattleResultData, while
        // GoContinue, LoadHeroLeader and GoHome receive the whole command.
        this.ShowBattleResult((command.Sender as BattleEndStatusViewModel), command.Argument);
    }
    
    public virtual void GoContinueHandler(GoContinueCommand command) {
        this.GoContinue((command.Sender as BattleEndStatusViewModel), command);
    }
    
    public virtual void LoadHeroLeaderHandler(LoadHeroLeaderCommand command) {
        this.LoadHeroLeader((command.Sender as BattleEndStatusViewModel), command);
    }
    
    public virtual void CheckGoContinueOrOpenRewardHandler(CheckGoContinueOrOpenRewardCommand command) {
        // The command object is dropped here, and only the sender reaches
        // CheckGoContinueOrOpenReward.
        this.CheckGoContinueOrOpenReward((command.Sender as BattleEndStatusViewModel));
    }
    
    public virtual void GoHomeHandler(GoHomeCommand command) {
        this.GoHome((command.Sender as BattleEndStatusViewModel), command);
    }
    
    public virtual void ShowBattleResult(BattleEndStatusViewModel viewModel, BattleResultData arg) {
    }
    
    public virtual void GoContinue(BattleEndStatusViewModel viewModel, GoContinueCommand arg) {
    }
    
    public virtual void LoadHeroLeader(BattleEndStatusViewModel viewModel, LoadHeroLeaderCommand arg) {
    }
    
    public virtual void GoHome(BattleEndStatusViewModel viewModel, GoHomeCommand arg) {
    }
}
