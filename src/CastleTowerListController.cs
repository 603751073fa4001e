/*
 * Fills the castle tower floor list from tower master data and the user's stage progress, then
 * scrolls to and selects the highest open floor. ReloadTowerList disposes any earlier load held in
 * the view model's ReloadDisposable and starts LoadComponents as a coroutine observable.
 * LoadComponents creates one floor view model per tower stage only on the first load and reuses
 * them afterwards. Each floor's SelectFloor signal is wired to OnSelectFloor, so only one floor is
 * marked selected at a time.
 */
using System;
using System.Collections;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM;

public class CastleTowerListController : CastleTowerListControllerBase {

    public override void ReloadTowerList(CastleTowerListViewModel viewModel) {
        base.ReloadTowerList(viewModel);
        // Disposing the previous subscription stops an earlier load before a new one starts on the
        // same floors.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel)).Subscribe(
            time => { }, () => {

            });
    }

    private IEnumerator LoadComponents(CastleTowerListViewModel viewModel) {
        MasterCastleTower tower = Service<TowerService>.Instance.GetMasterCastleTower();
        // Floors are built only while the list is empty; later reloads keep the existing floors
        // and their subscriptions, so selection handlers are not added twice.
        if (viewModel.Floors.Count == 0) {
            for (int i = 0; i < tower.Stages.Count; i++) {
                var floor = this.CreateViewModel<TowerFloorViewModel>();
                viewModel.Floors.Add(floor);
                // Index is the position in tower.Stages used below to look up this floor's stage
                // id.
                floor.Index = i;
                floor.IsSelect = false;
                floor.SelectFloor.Subscribe(com => {
                    this.OnSelectFloor(viewModel, com.Sender as TowerFloorViewModel);
                });
            }
        }
        // Holds the highest open index because floors are visited in index order and the last open
        // one wins, e.g. open floors 0, 1 and 2 give 2; stays 0 when none is open.
        int lastOpen = 0;
        foreach (var floor in viewModel.Floors) {
            long stageId = tower.Stages[floor.Index];
            MasterCastleStage masterStage = Service<TowerService>.Instance.GetMasterCasteStageById(stageId);
            UserTowerStage userStage = Service<TowerService>.Instance.GetOrCreateUserTowerStage(masterStage.Id);
            if (userStage != null) {
                floor.Stage = userStage;
                floor.IsClear = userStage.IsClear;
                MasterCastleStage stage = userStage.Master;
                var allRewards = new System.Collections.Generic.List<MasterReward>();
                allRewards.AddRange(stage.DropRewards);
                allRewards.AddRange(stage.DropRewards2);
                allRewards.AddRange(stage.DropRewards3);
                allRewards.AddRange(stage.DropRewards4);
                // A floor reward is set only when the four drop lists together hold exactly one
                // reward; with zero or several, floor.Reward keeps its previous value.
                if (allRewards.Count == 1) {
                    MasterReward reward = allRewards.FirstOrDefault();
                    var rewardViewModel = this.CreateViewModel<MissionRewardViewModel>();
                    rewardViewModel.Reward = reward;
                    floor.Reward = rewardViewModel;
                }
                if (userStage.IsOpen) {
                    lastOpen = floor.Index;
                }
            }
        }
        yield return new WaitForEndOfFrame();
        viewModel.ExecuteMoveToFloor(lastOpen);
        foreach (var floor in viewModel.Floors) {
            if (floor.Index == lastOpen) {
                floor.ExecuteSelectFloor();
                break;
            }
        }
    }

    /// <summary>
    /// Marks only the sent floor as selected and clears the rest; if Sender was not a
    /// TowerFloorViewModel, floor is null and every floor is deselected.
    /// </summary>
    private void OnSelectFloor(CastleTowerListViewModel viewModel, TowerFloorViewModel floor) {
        foreach (var fl in viewModel.Floors) {
            fl.IsSelect = fl == floor;
        }
    }
}
