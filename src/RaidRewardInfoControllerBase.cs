/*
 * Binds the reward info view model's reload command to a handler that forwards the sender to an
 * empty virtual reload method, which subclasses override to do the work.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class RaidRewardInfoControllerBase : uFrame.MVVM.Controller {
    
    public RaidRewardInfoControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The direct cast throws if the view model is of another type.
        this.InitializeRaidRewardInfo(((RaidRewardInfoViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidRewardInfoViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidRewardInfo(RaidRewardInfoViewModel viewModel) {
        viewModel.ReloadRaidRewardInfo.Action = new System.Action<ReloadRaidRewardInfoCommand>(this.ReloadRaidRewardInfoHandler);
    }
    
    public virtual void ReloadRaidRewardInfo(RaidRewardInfoViewModel viewModel) {
    }
    
    public virtual void ReloadRaidRewardInfoHandler(ReloadRaidRewardInfoCommand command) {
        // A sender of another type becomes null through the as-cast, and the override receives
        // that null.
        ReloadRaidRewardInfo((command.Sender as RaidRewardInfoViewModel));
    }
}
