/*
 * Raid battle result controller that adds no behavior: its initialization override only calls the
 * base setup.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class RaidBattleResultController : RaidBattleResultControllerBase {
    
    public RaidBattleResultController() {
    }
    
    /// <summary>
    /// Any extra setup belongs after the base call.
    /// </summary>
    public override void InitializeRaidBattleResult(RaidBattleResultViewModel viewModel) {
        base.InitializeRaidBattleResult(viewModel);
    }
}
