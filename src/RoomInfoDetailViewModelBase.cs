/*
 * Room detail state has a reactive RoomName and IsHost, an observable Players collection of
 * PlayerMultiDetailViewModel, and two signals with no arguments, LoadRoomInfo and LoadAllPlayers.
 * Bind creates the signals first, then the properties and the collection. The RoomName and IsHost
 * wrappers throw until Bind has run. Each Execute method publishes a new command instance.
 * FillCommands and FillProperties register these five members after the base entries.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class RoomInfoDetailViewModelBase : ViewModel {
    
    private P<string> _RoomNameProperty;
    private P<bool> _IsHostProperty;
    private ModelCollection<PlayerMultiDetailViewModel> _Players;
    /// <summary>
    /// This is the same LoadRoomInfoCommand type as the lobby's LoadRoomInfo signal. Here, though,
    /// it is registered with ParameterType void and sent without setting Argument.
    /// </summary>
    private Signal<LoadRoomInfoCommand> _LoadRoomInfo;
    private Signal<LoadAllPlayersCommand> _LoadAllPlayers;
    
    public RoomInfoDetailViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<string> RoomNameProperty {
        get {
            return this._RoomNameProperty;
        }
        set {
            this._RoomNameProperty = value;
        }
    }
    
    public virtual P<bool> IsHostProperty {
        get {
            return this._IsHostProperty;
        }
        set {
            this._IsHostProperty = value;
        }
    }
    
    public virtual string RoomName {
        get {
            return this.RoomNameProperty.Value;
        }
        set {
            this.RoomNameProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This room-level IsHost is separate from each player's IsHost in
    /// PlayerMultiDetailViewModelBase; nothing in this class keeps the two in step.
    /// </summary>
    public virtual bool IsHost {
        get {
            return this.IsHostProperty.Value;
        }
        set {
            this.IsHostProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<PlayerMultiDetailViewModel> Players {
        get {
            return this._Players;
        }
        set {
            this._Players = value;
        }
    }
    
    public virtual Signal<LoadRoomInfoCommand> LoadRoomInfo {
        get {
            return this._LoadRoomInfo;
        }
        set {
            this._LoadRoomInfo = value;
        }
    }
    
    public virtual Signal<LoadAllPlayersCommand> LoadAllPlayers {
        get {
            return this._LoadAllPlayers;
        }
        set {
            this._LoadAllPlayers = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.LoadRoomInfo = new Signal<LoadRoomInfoCommand>(this);
        this.LoadAllPlayers = new Signal<LoadAllPlayersCommand>(this);
        this._RoomNameProperty = new P<string>(this, "RoomName");
        this._IsHostProperty = new P<bool>(this, "IsHost");
        this._Players = new ModelCollection<PlayerMultiDetailViewModel>(this, "Players");
    }
    
    public virtual void ExecuteLoadRoomInfo() {
        this.LoadRoomInfo.OnNext(new LoadRoomInfoCommand());
    }
    
    /// <summary>
    /// Only the signal is used here; the Players collection is left untouched.
    /// </summary>
    public virtual void ExecuteLoadAllPlayers() {
        this.LoadAllPlayers.OnNext(new LoadAllPlayersCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadRoomInfo", this.LoadRoomInfo) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadAllPlayers", this.LoadAllPlayers) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RoomNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsHostProperty, false, false, false, false));
        // Each Players entry is a full PlayerMultiDetailViewModel with its own Heroes collection
        // and signal.
        list.Add(new ViewModelPropertyInfo(_Players, true, true, false, false));
    }
}
