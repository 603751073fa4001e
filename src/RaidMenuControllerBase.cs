/*
 * Raid menu controller base: Initialize casts the view model and passes it to an empty virtual
 * setup hook; CreateEmpty supplies a fresh RaidMenuViewModel.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class RaidMenuControllerBase : uFrame.MVVM.Controller {
    
    public RaidMenuControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        // Throws an invalid cast for any other view model type.
        this.InitializeRaidMenu(((RaidMenuViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidMenuViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidMenu(RaidMenuViewModel viewModel) {
    }
}
