/*
 * Base controller for the battle type manager. Initialize casts to BattleTypeManagerViewModel and
 * binds the CreateBattleTypeView and CreateBattleType commands. Each handler forwards to a virtual
 * method that is empty here.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class BattleTypeManagerControllerBase : uFrame.MVVM.Controller {
    
    public BattleTypeManagerControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeBattleTypeManager(((BattleTypeManagerViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new BattleTypeManagerViewModel(string.Empty);
    }
    
    public virtual void InitializeBattleTypeManager(BattleTypeManagerViewModel viewModel) {
        viewModel.CreateBattleTypeView.Action = new System.Action<CreateBattleTypeViewCommand>(this.CreateBattleTypeViewHandler);
        viewModel.CreateBattleType.Action = new System.Action<CreateBattleTypeCommand>(this.CreateBattleTypeHandler);
    }
    
    public virtual void CreateBattleType(BattleTypeManagerViewModel viewModel) {
    }
    
    public virtual void CreateBattleTypeViewHandler(CreateBattleTypeViewCommand command) {
        // Unlike CreateBattleTypeHandler, this handler passes command.Argument, a BattleViewModel,
        // along with the sender. The sender is cast with 'as' and becomes null if it is of another
        // type.
        this.CreateBattleTypeView((command.Sender as BattleTypeManagerViewModel), command.Argument);
    }
    
    public virtual void CreateBattleTypeHandler(CreateBattleTypeCommand command) {
        this.CreateBattleType((command.Sender as BattleTypeManagerViewModel));
    }
    
    public virtual void CreateBattleTypeView(BattleTypeManagerViewModel viewModel, BattleViewModel arg) {
    }
}
