/*
 * Holds an observable collection of LobbyEventItemViewModel entries and a LoadAllEvent command
 * signal. Bind must run first. It creates the signal through its virtual setter and the collection
 * directly in the field, tagged "Events". ExecuteLoadAllEvent pushes a new LoadAllEventCommand to
 * the signal. FillCommands and FillProperties append these members after the base entries.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class LobbyEventViewModelBase : ViewModel {
    
    private ModelCollection<LobbyEventItemViewModel> _Events;
    private Signal<LoadAllEventCommand> _LoadAllEvent;
    
    public LobbyEventViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual ModelCollection<LobbyEventItemViewModel> Events {
        get {
            return this._Events;
        }
        set {
            this._Events = value;
        }
    }
    
    public virtual Signal<LoadAllEventCommand> LoadAllEvent {
        get {
            return this._LoadAllEvent;
        }
        set {
            this._LoadAllEvent = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.LoadAllEvent = new Signal<LoadAllEventCommand>(this);
        this._Events = new ModelCollection<LobbyEventItemViewModel>(this, "Events");
    }
    
    public virtual void ExecuteLoadAllEvent() {
        this.LoadAllEvent.OnNext(new LoadAllEventCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadAllEvent", this.LoadAllEvent) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // This true, true flag pair is the one every collection member in these view models
        // passes.
        list.Add(new ViewModelPropertyInfo(_Events, true, true, false, false));
    }
}
