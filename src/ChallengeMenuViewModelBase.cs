/*
 * Generated base view model for the challenge menu with four parameterless command signals: castle
 * rush, lobby, raid and arena. It holds no observable properties. Bind calls the framework Bind
 * and then creates the four signals; until then the signal fields are null and the Execute methods
 * throw. Each Execute method wraps a new command object and pushes it with OnNext. FillCommands
 * lists all four signals under their names with no parameter type.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class ChallengeMenuViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// The four signal fields below are set only by Bind or by the public setters.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<OpenCastleRushCommand> _OpenCastleRush;
    
    private uFrame.MVVM.ViewModels.Signal<OpenLobbyCommand> _OpenLobby;
    
    private uFrame.MVVM.ViewModels.Signal<OpenRaidCommand> _OpenRaid;
    
    private uFrame.MVVM.ViewModels.Signal<OpenArenaCommand> _OpenArena;
    
    public ChallengeMenuViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenCastleRushCommand> OpenCastleRush {
        get {
            return _OpenCastleRush;
        }
        set {
            _OpenCastleRush = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenLobbyCommand> OpenLobby {
        get {
            return _OpenLobby;
        }
        set {
            _OpenLobby = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenRaidCommand> OpenRaid {
        get {
            return _OpenRaid;
        }
        set {
            _OpenRaid = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenArenaCommand> OpenArena {
        get {
            return _OpenArena;
        }
        set {
            _OpenArena = value;
        }
    }
    
    /// <summary>
    /// Framework binding runs before the signals are created. A second Bind replaces all four
    /// signals, so subscribers of the old signals stay on objects the properties no longer return.
    /// </summary>
    public override void Bind() {
        base.Bind();
        OpenCastleRush = new uFrame.MVVM.ViewModels.Signal<OpenCastleRushCommand>(this);
        OpenLobby = new uFrame.MVVM.ViewModels.Signal<OpenLobbyCommand>(this);
        OpenRaid = new uFrame.MVVM.ViewModels.Signal<OpenRaidCommand>(this);
        OpenArena = new uFrame.MVVM.ViewModels.Signal<OpenArenaCommand>(this);
    }
    
    /// <summary>
    /// Sends a fresh OpenCastleRushCommand on each call; nothing is passed in or returned.
    /// </summary>
    public virtual void ExecuteOpenCastleRush() {
        this.OpenCastleRush.OnNext(new OpenCastleRushCommand());
    }
    
    public virtual void ExecuteOpenLobby() {
        this.OpenLobby.OnNext(new OpenLobbyCommand());
    }
    
    public virtual void ExecuteOpenRaid() {
        this.OpenRaid.OnNext(new OpenRaidCommand());
    }
    
    public virtual void ExecuteOpenArena() {
        this.OpenArena.OnNext(new OpenArenaCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenCastleRush", OpenCastleRush) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("OpenLobby", OpenLobby) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("OpenRaid", OpenRaid) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("OpenArena", OpenArena) { ParameterType = typeof (void) });
    }
    
    /// <summary>
    /// Adds no properties of its own beyond what the base registers.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
