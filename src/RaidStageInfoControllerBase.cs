/*
 * Binds the stage info view model's reload command to a handler that forwards its sender to an
 * empty virtual reload method for subclasses to override.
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

public class RaidStageInfoControllerBase : uFrame.MVVM.Controller {
    
    public RaidStageInfoControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type throws an invalid cast here.
        this.InitializeRaidStageInfo(((RaidStageInfoViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidStageInfoViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidStageInfo(RaidStageInfoViewModel viewModel) {
        viewModel.ReloadRaidStageInfo.Action = new System.Action<ReloadRaidStageInfoCommand>(this.ReloadRaidStageInfoHandler);
    }
    
    public virtual void ReloadRaidStageInfo(RaidStageInfoViewModel viewModel) {
    }
    
    public virtual void ReloadRaidStageInfoHandler(ReloadRaidStageInfoCommand command) {
        // The as-cast passes null onward when the sender has another type.
        ReloadRaidStageInfo((command.Sender as RaidStageInfoViewModel));
    }
}
