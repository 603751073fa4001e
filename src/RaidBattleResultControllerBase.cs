/// <summary>
/// Base controller for the raid battle result: Initialize casts the view model and calls
/// InitializeRaidBattleResult, which is empty here, and CreateEmpty builds a model from an empty
/// string.
/// </summary>
public class RaidBattleResultControllerBase : uFrame.MVVM.Controller {
    
    public RaidBattleResultControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeRaidBattleResult(((RaidBattleResultViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidBattleResultViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidBattleResult(RaidBattleResultViewModel viewModel) {
    }
}
