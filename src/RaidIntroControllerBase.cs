/*
 * Routes the raid intro's share and no-share commands to overridable methods: Initialize casts the
 * view model and binds each command to a handler that forwards the sender to an empty virtual
 * method.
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

public class RaidIntroControllerBase : uFrame.MVVM.Controller {
    
    public RaidIntroControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // A view model of another type throws an invalid cast here.
        this.InitializeRaidIntro(((RaidIntroViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidIntroViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidIntro(RaidIntroViewModel viewModel) {
        viewModel.NoShareRaid.Action = new System.Action<NoShareRaidCommand>(this.NoShareRaidHandler);
        viewModel.ShareRaid.Action = new System.Action<ShareRaidCommand>(this.ShareRaidHandler);
    }
    
    public virtual void NoShareRaid(RaidIntroViewModel viewModel) {
    }
    
    public virtual void ShareRaid(RaidIntroViewModel viewModel) {
    }
    
    public virtual void NoShareRaidHandler(NoShareRaidCommand command) {
        // The as-cast yields null if the sender is not a RaidIntroViewModel, so overrides may
        // receive null.
        NoShareRaid((command.Sender as RaidIntroViewModel));
    }
    
    public virtual void ShareRaidHandler(ShareRaidCommand command) {
        ShareRaid((command.Sender as RaidIntroViewModel));
    }
}
