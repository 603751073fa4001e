/*
 * Lobby state is a reactive CurrentPage integer and an observable RoomInfo collection, plus four
 * command signals: JoinRoom, OpentCreateRoom, LoadRoomInfo and SearchRoom. Bind creates all six
 * members. The CurrentPage wrapper and every Execute method dereference them, so calling any of
 * these before Bind, or before the setters supply the objects, throws. Each Execute method wraps
 * its argument, if it has one, in a new command and publishes it with OnNext. FillCommands records
 * each signal with a parameter type: two advertise void, and the others carry int or
 * SearchRoomInfo.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class LobbyViewModelBase : ViewModel {
    
    private P<int> _CurrentPageProperty;
    private ModelCollection<RoomInfoViewModel> _RoomInfo;
    private Signal<JoinRoomCommand> _JoinRoom;
    private Signal<OpentCreateRoomCommand> _OpentCreateRoom;
    private Signal<LoadRoomInfoCommand> _LoadRoomInfo;
    private Signal<SearchRoomCommand> _SearchRoom;
    
    public LobbyViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<int> CurrentPageProperty {
        get {
            return this._CurrentPageProperty;
        }
        set {
            this._CurrentPageProperty = value;
        }
    }
    
    /// <summary>
    /// This reads and writes through CurrentPageProperty, so setting CurrentPage = 3 stores 3 as
    /// the Value of the P&lt;int&gt; named "CurrentPage".
    /// </summary>
    public virtual int CurrentPage {
        get {
            return this.CurrentPageProperty.Value;
        }
        set {
            this.CurrentPageProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<RoomInfoViewModel> RoomInfo {
        get {
            return this._RoomInfo;
        }
        set {
            this._RoomInfo = value;
        }
    }
    
    public virtual Signal<JoinRoomCommand> JoinRoom {
        get {
            return this._JoinRoom;
        }
        set {
            this._JoinRoom = value;
        }
    }
    
    public virtual Signal<OpentCreateRoomCommand> OpentCreateRoom {
        get {
            return this._OpentCreateRoom;
        }
        set {
            this._OpentCreateRoom = value;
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
    
    public virtual Signal<SearchRoomCommand> SearchRoom {
        get {
            return this._SearchRoom;
        }
        set {
            this._SearchRoom = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.JoinRoom = new Signal<JoinRoomCommand>(this);
        this.OpentCreateRoom = new Signal<OpentCreateRoomCommand>(this);
        this.LoadRoomInfo = new Signal<LoadRoomInfoCommand>(this);
        this.SearchRoom = new Signal<SearchRoomCommand>(this);
        this._CurrentPageProperty = new P<int>(this, "CurrentPage");
        this._RoomInfo = new ModelCollection<RoomInfoViewModel>(this, "RoomInfo");
    }
    
    public virtual void ExecuteJoinRoom() {
        this.JoinRoom.OnNext(new JoinRoomCommand());
    }
    
    public virtual void ExecuteOpentCreateRoom() {
        this.OpentCreateRoom.OnNext(new OpentCreateRoomCommand());
    }
    
    /// <summary>
    /// The int is copied into the command before publishing. For example, ExecuteLoadRoomInfo(2)
    /// sends a LoadRoomInfoCommand whose Argument is 2. RoomInfoDetailViewModelBase sends the same
    /// command type without setting Argument.
    /// </summary>
    public virtual void ExecuteLoadRoomInfo(int argument) {
        this.LoadRoomInfo.OnNext(new LoadRoomInfoCommand() {
                    Argument = argument});
    }
    
    /// <summary>
    /// The SearchRoomInfo reference goes into the command as given, null included; nothing here
    /// checks it.
    /// </summary>
    public virtual void ExecuteSearchRoom(SearchRoomInfo argument) {
        this.SearchRoom.OnNext(new SearchRoomCommand() {
                    Argument = argument});
    }
    
    /// <summary>
    /// Entries are appended after the base entries, in declaration order. Each ParameterType
    /// mirrors the argument that its Execute method takes.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("JoinRoom", this.JoinRoom) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpentCreateRoom", this.OpentCreateRoom) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRoomInfo", this.LoadRoomInfo) {
                    ParameterType = typeof(int)});
        list.Add(new ViewModelCommandInfo("SearchRoom", this.SearchRoom) {
                    ParameterType = typeof(SearchRoomInfo)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentPageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RoomInfo, true, true, false, false));
    }
}
