/*
 * Binds a TowerFloorViewModel's ReloadTowerFloor and SelectFloor commands to controller methods.
 * Initialize casts the view model and sets each command's Action to a handler. The handler takes
 * the view model from the command's Sender and calls the matching virtual method, which is empty
 * here for subclasses to fill.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class TowerFloorControllerBase : uFrame.MVVM.Controller {

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        InitializeTowerFloor(((TowerFloorViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new TowerFloorViewModel(string.Empty);
    }
    
    public virtual void InitializeTowerFloor(TowerFloorViewModel viewModel) {
        viewModel.ReloadTowerFloor.Action = ReloadTowerFloorHandler;
        viewModel.SelectFloor.Action = SelectFloorHandler;
    }

    
    public virtual void ReloadTowerFloor(TowerFloorViewModel viewModel) {
    }
    
    public virtual void SelectFloor(TowerFloorViewModel viewModel) {
    }
    
    public virtual void ReloadTowerFloorHandler(ReloadTowerFloorCommand command) {
        ReloadTowerFloor(command.Sender as TowerFloorViewModel);
    }
    
    public virtual void SelectFloorHandler(SelectFloorCommand command) {
        // As with ReloadTowerFloorHandler, a sender that is not a TowerFloorViewModel arrives at
        // SelectFloor as null.
        SelectFloor(command.Sender as TowerFloorViewModel);
    }
}
