/*
 * Generated state for the tower list: one collection of floor view models and two command signals.
 * All three are created in Bind rather than in the constructor, so every accessor returns null
 * until Bind has run. FillCommands and FillProperties then register those same instances by name,
 * so they depend on Bind having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

// ReSharper disable once CheckNamespace
public class CastleTowerListViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.ModelCollection<TowerFloorViewModel> _Floors;
    
    private uFrame.MVVM.ViewModels.Signal<ReloadTowerListCommand> _ReloadTowerList;
    
    private uFrame.MVVM.ViewModels.Signal<MoveToFloorCommand> _MoveToFloor;
    
    public CastleTowerListViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.ModelCollection<TowerFloorViewModel> Floors {
        get {
            return _Floors;
        }
        set {
            _Floors = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ReloadTowerListCommand> ReloadTowerList {
        get {
            return _ReloadTowerList;
        }
        set {
            _ReloadTowerList = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<MoveToFloorCommand> MoveToFloor {
        get {
            return _MoveToFloor;
        }
        set {
            _MoveToFloor = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Creating new signal instances here replaces any that were set through the public
        // setters, so code still holding an earlier instance no longer sees commands sent through
        // these.
        ReloadTowerList = new uFrame.MVVM.ViewModels.Signal<ReloadTowerListCommand>(this);
        MoveToFloor = new uFrame.MVVM.ViewModels.Signal<MoveToFloorCommand>(this);
        _Floors = new uFrame.MVVM.ViewModels.ModelCollection<TowerFloorViewModel>(this, "Floors");
    }
    
    public virtual void ExecuteReloadTowerList() {
        // Sends a command with no Sender, unlike the view's ExecuteReloadTowerList, which sets it.
        ReloadTowerList.OnNext(new ReloadTowerListCommand());
    }
    
    public virtual void ExecuteMoveToFloor(int argument) {
        MoveToFloor.OnNext(new MoveToFloorCommand() {
                    Argument = argument});
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // ParameterType typeof(void) registers the command as taking no argument, while
        // MoveToFloor declares int to match ExecuteMoveToFloor.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadTowerList", ReloadTowerList) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("MoveToFloor", MoveToFloor) {
                    ParameterType = typeof(int)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Floors, true, true, false, false));
    }
}
