/*
 * Wires the five per-raid commands of a stage item view model: show info, start, share, get reward
 * and time out. Initialize casts the view model and binds each command to its handler, and each
 * handler forwards the command's sender to a same-named empty virtual method, so subclasses add
 * behavior by overriding those methods only.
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

public class RaidStageItemControllerBase : uFrame.MVVM.Controller {
    
    public RaidStageItemControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // The cast throws if the view model is not a RaidStageItemViewModel.
        this.InitializeRaidStageItem(((RaidStageItemViewModel)(viewModel)));
    }
    
    /// <summary>
    /// Returns a new view model on every call.
    /// </summary>
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidStageItemViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidStageItem(RaidStageItemViewModel viewModel) {
        // Assigning replaces any Action set earlier on these commands.
        viewModel.ShowInfoThisRaid.Action = new System.Action<ShowInfoThisRaidCommand>(this.ShowInfoThisRaidHandler);
        viewModel.StartThisRaid.Action = new System.Action<StartThisRaidCommand>(this.StartThisRaidHandler);
        viewModel.ShareThisRaid.Action = new System.Action<ShareThisRaidCommand>(this.ShareThisRaidHandler);
        viewModel.GetRewardThisRaid.Action = new System.Action<GetRewardThisRaidCommand>(this.GetRewardThisRaidHandler);
        viewModel.TimeOutThisRaid.Action = new System.Action<TimeOutThisRaidCommand>(this.TimeOutThisRaidHandler);
    }
    
    /// <summary>
    /// These five methods do nothing until overridden.
    /// </summary>
    public virtual void ShowInfoThisRaid(RaidStageItemViewModel viewModel) {
    }
    
    public virtual void StartThisRaid(RaidStageItemViewModel viewModel) {
    }
    
    public virtual void ShareThisRaid(RaidStageItemViewModel viewModel) {
    }
    
    public virtual void GetRewardThisRaid(RaidStageItemViewModel viewModel) {
    }
    
    public virtual void TimeOutThisRaid(RaidStageItemViewModel viewModel) {
    }
    
    public virtual void ShowInfoThisRaidHandler(ShowInfoThisRaidCommand command) {
        // Each handler uses an as-cast, so a sender of another type reaches the override as null.
        ShowInfoThisRaid((command.Sender as RaidStageItemViewModel));
    }
    
    public virtual void StartThisRaidHandler(StartThisRaidCommand command) {
        StartThisRaid((command.Sender as RaidStageItemViewModel));
    }
    
    public virtual void ShareThisRaidHandler(ShareThisRaidCommand command) {
        ShareThisRaid((command.Sender as RaidStageItemViewModel));
    }
    
    public virtual void GetRewardThisRaidHandler(GetRewardThisRaidCommand command) {
        GetRewardThisRaid((command.Sender as RaidStageItemViewModel));
    }
    
    public virtual void TimeOutThisRaidHandler(TimeOutThisRaidCommand command) {
        TimeOutThisRaid((command.Sender as RaidStageItemViewModel));
    }
}
