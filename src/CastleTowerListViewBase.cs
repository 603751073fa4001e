/*
 * Generated view base for a CastleTowerListViewModel. Bind observes the MoveToFloor command and
 * the Floors collection, whose OnAdd and OnRemove hooks receive each floor view model directly
 * rather than a spawned child view. The Execute methods send ReloadTowerList and MoveToFloor
 * commands stamped with the list view model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

// ReSharper disable once CheckNamespace
public class CastleTowerListViewBase : uFrame.MVVM.Views.ViewBase {
    
    #region Toggle Bindings
    
    /// <summary>
    /// Toggles Binding MoveToFloor
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("MoveToFloor")]
    public bool _BindMoveToFloor = true;
    
    /// <summary>
    /// Toggles Binding Floors
    /// </summary>
    [HideInInspector()]
    [UFToggleGroup("Floors")]
    public bool _BindFloors = true;
    
    #endregion
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(CastleTowerListViewModel);
        }
    }
    
    public CastleTowerListViewModel CastleTowerList {
        get {
            return ((CastleTowerListViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindMoveToFloor == true)) {
            // Reports every MoveToFloor command, including the ones sent by the Execute methods
            // below, to MoveToFloorExecuted.
            ViewBindings.BindCommandExecuted<MoveToFloorCommand>(this, this.CastleTowerList.MoveToFloor, MoveToFloorExecuted);
        }
        if ((this._BindFloors == true)) {
            // No views are created here; whatever UI each floor needs has to be built inside
            // FloorsOnAdd.
            ViewBindings.BindCollection<TowerFloorViewModel>(this, this.CastleTowerList.Floors, FloorsOnAdd, FloorsOnRemove);
        }
    }
    
    public virtual void MoveToFloorExecuted(MoveToFloorCommand command) {
    }
    
    public virtual void FloorsOnAdd(TowerFloorViewModel arg1) {
    }
    
    public virtual void FloorsOnRemove(TowerFloorViewModel arg1) {
    }
    
    public virtual void ExecuteReloadTowerList() {
        CastleTowerList.ReloadTowerList.OnNext(new ReloadTowerListCommand() {
                    Sender = this.CastleTowerList});
    }
    
    public virtual void ExecuteMoveToFloor() {
        // Leaves Argument unset; use the int overload to pass a value.
        CastleTowerList.MoveToFloor.OnNext(new MoveToFloorCommand() {
                    Sender = this.CastleTowerList});
    }
    
    public virtual void ExecuteMoveToFloor(int arg) {
        // Argument carries arg exactly as passed, with no range check against the Floors
        // collection.
        CastleTowerList.MoveToFloor.OnNext(new MoveToFloorCommand() {
                    Sender = this.CastleTowerList, 
                    Argument = arg});
    }
}
