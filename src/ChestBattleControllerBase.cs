/*
 * Base controller for a chest in battle. Initialize casts to ChestBattleViewModel and binds the
 * OnClickChestBattle command. Its handler forwards the sender to an empty virtual
 * OnClickChestBattle.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ChestBattleControllerBase : uFrame.MVVM.Controller {
    
    public ChestBattleControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeChestBattle(((ChestBattleViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new ChestBattleViewModel(string.Empty);
    }
    
    public virtual void InitializeChestBattle(ChestBattleViewModel viewModel) {
        viewModel.OnClickChestBattle.Action = new System.Action<OnClickChestBattleCommand>(this.OnClickChestBattleHandler);
    }
    
    public virtual void OnClickChestBattle(ChestBattleViewModel viewModel) {
    }
    
    public virtual void OnClickChestBattleHandler(OnClickChestBattleCommand command) {
        // A sender that is not a ChestBattleViewModel arrives as null because of the 'as' cast.
        this.OnClickChestBattle((command.Sender as ChestBattleViewModel));
    }
}
