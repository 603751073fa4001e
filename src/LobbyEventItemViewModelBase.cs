/*
 * Declares a list item view model with a reactive Name and a LoadEventData command signal. Bind
 * creates the signal and a P<string> named "Name". The Name wrapper reads and writes that object's
 * Value, so it throws until Bind or the NameProperty setter supplies it. ExecuteLoadEventData
 * publishes a new command with no argument, which matches the void ParameterType that FillCommands
 * registers.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class LobbyEventItemViewModelBase : ViewModel {
    
    private P<string> _NameProperty;
    private Signal<LoadEventDataCommand> _LoadEventData;
    
    public LobbyEventItemViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<string> NameProperty {
        get {
            return this._NameProperty;
        }
        set {
            this._NameProperty = value;
        }
    }
    
    public virtual string Name {
        get {
            return this.NameProperty.Value;
        }
        set {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual Signal<LoadEventDataCommand> LoadEventData {
        get {
            return this._LoadEventData;
        }
        set {
            this._LoadEventData = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.LoadEventData = new Signal<LoadEventDataCommand>(this);
        this._NameProperty = new P<string>(this, "Name");
    }
    
    public virtual void ExecuteLoadEventData() {
        this.LoadEventData.OnNext(new LoadEventDataCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadEventData", this.LoadEventData) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // All four flags are false here, unlike the collection members in these view models, which
        // pass true for the first two.
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
    }
}
