/*
 * Tower floor controller whose initialize, reload and select handlers each only call the base
 * implementation and add no behavior of their own.
 */
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;

public class TowerFloorController : TowerFloorControllerBase {

    public override void InitializeTowerFloor(TowerFloorViewModel viewModel) {
        base.InitializeTowerFloor(viewModel);
    }

    public override void ReloadTowerFloor(TowerFloorViewModel viewModel) {
        base.ReloadTowerFloor(viewModel);
    }

    public override void SelectFloor(TowerFloorViewModel viewModel) {
        base.SelectFloor(viewModel);
    }
}
