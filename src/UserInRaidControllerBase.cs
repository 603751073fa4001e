/*
 * Binds the user-in-raid view model's setup command to a handler that forwards the sender to an
 * empty virtual setup method for subclasses to override.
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

public class UserInRaidControllerBase : uFrame.MVVM.Controller {
    
    public UserInRaidControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Throws an invalid cast if handed another view model type.
        this.InitializeUserInRaid(((UserInRaidViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new UserInRaidViewModel(string.Empty);
    }
    
    public virtual void InitializeUserInRaid(UserInRaidViewModel viewModel) {
        viewModel.SetupUserInRaid.Action = new System.Action<SetupUserInRaidCommand>(this.SetupUserInRaidHandler);
    }
    
    public virtual void SetupUserInRaid(UserInRaidViewModel viewModel) {
    }
    
    public virtual void SetupUserInRaidHandler(SetupUserInRaidCommand command) {
        // The as-cast yields null for a sender of another type.
        SetupUserInRaid((command.Sender as UserInRaidViewModel));
    }
}
