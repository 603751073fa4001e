/*
 * Base controller for the loading screen shown before a battle. Initialize casts to
 * LoadingForBattleViewModel and binds two commands, LoadHeroAnimationLoading and
 * LoadDataForLoading. Their handlers forward to virtual methods that are empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoadingForBattleControllerBase : uFrame.MVVM.Controller {
    
    public LoadingForBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type makes this direct cast throw.
        this.InitializeLoadingForBattle(((LoadingForBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new LoadingForBattleViewModel(string.Empty);
    }
    
    public virtual void InitializeLoadingForBattle(LoadingForBattleViewModel viewModel) {
        viewModel.LoadHeroAnimationLoading.Action = new System.Action<LoadHeroAnimationLoadingCommand>(this.LoadHeroAnimationLoadingHandler);
        viewModel.LoadDataForLoading.Action = new System.Action<LoadDataForLoadingCommand>(this.LoadDataForLoadingHandler);
    }
    
    public virtual void LoadHeroAnimationLoading(LoadingForBattleViewModel viewModel) {
    }
    
    public virtual void LoadHeroAnimationLoadingHandler(LoadHeroAnimationLoadingCommand command) {
        this.LoadHeroAnimationLoading((command.Sender as LoadingForBattleViewModel));
    }
    
    public virtual void LoadDataForLoadingHandler(LoadDataForLoadingCommand command) {
        // Unlike the hero animation handler, this one also passes command.Argument, a
        // LoadingBattleType, together with the sender. The sender is cast with 'as' and becomes
        // null if it is of another type.
        this.LoadDataForLoading((command.Sender as LoadingForBattleViewModel), command.Argument);
    }
    
    public virtual void LoadDataForLoading(LoadingForBattleViewModel viewModel, LoadingBattleType arg) {
    }
}
