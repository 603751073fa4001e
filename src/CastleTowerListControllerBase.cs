/*
 * Wires a CastleTowerListViewModel's ReloadTowerList and MoveToFloor commands to overridable
 * methods. Initialize casts the view model and assigns the handlers, and each handler forwards the
 * command's Sender. MoveToFloor also receives the command's integer Argument unchanged.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CastleTowerListControllerBase : uFrame.MVVM.Controller {

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        InitializeCastleTowerList(((CastleTowerListViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new CastleTowerListViewModel(string.Empty);
    }
    
    public virtual void InitializeCastleTowerList(CastleTowerListViewModel viewModel) {
        viewModel.ReloadTowerList.Action = ReloadTowerListHandler;
        viewModel.MoveToFloor.Action = MoveToFloorHandler;
    }

    
    public virtual void ReloadTowerList(CastleTowerListViewModel viewModel) {
    }
    
    public virtual void ReloadTowerListHandler(ReloadTowerListCommand command) {
        ReloadTowerList(command.Sender as CastleTowerListViewModel);
    }
    
    public virtual void MoveToFloorHandler(MoveToFloorCommand command) {
        // The command's Argument travels as arg, so an argument of 3 reaches MoveToFloor as 3. It
        // is passed alongside the sender, which is converted with as.
        MoveToFloor(command.Sender as CastleTowerListViewModel, command.Argument);
    }
    
    public virtual void MoveToFloor(CastleTowerListViewModel viewModel, int arg) {
    }
}
