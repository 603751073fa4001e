/*
 * Connects a challenge menu view model to its UI. Inspector buttons trigger the OpenRaid and
 * OpenArena commands, and OpenLobby executions are forwarded to an overridable hook. Four Execute
 * methods let other code publish the OpenCastleRush, OpenLobby, OpenRaid and OpenArena commands
 * directly. No properties are copied at initialization; all wiring happens in Bind, and each piece
 * can be switched off by its own _Bind flag.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using UnityEngine.UI;


public class ChallengeMenuViewBase : ViewBase {
    
    /// <summary>
    /// Button wired to the OpenRaid command in Bind. FormerlySerializedAs keeps references saved
    /// under the lowercase-b name loading into this field.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenRaidbutton")]
    [UFGroup("OpenRaid")]
    [UnityEngine.HideInInspector()]
    protected Button _OpenRaidButton;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OpenArenabutton")]
    [UFGroup("OpenArena")]
    [UnityEngine.HideInInspector()]
    protected Button _OpenArenaButton;
    
    /// <summary>
    /// The three _Bind flags default to true; clearing one in the inspector skips only that binding
    /// in Bind.
    /// </summary>
    [UFToggleGroup("OpenLobby")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenLobby = true;
    
    [UFToggleGroup("OpenRaid")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenRaid = true;
    
    [UFToggleGroup("OpenArena")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenArena = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ChallengeMenuViewModel);
        }
    }
    
    public ChallengeMenuViewModel ChallengeMenu {
        get {
            return ((ChallengeMenuViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        // OpenLobby has no button here: Bind only listens for its execution and calls
        // OpenLobbyExecuted.
        if ((this._BindOpenLobby == true)) {
            ViewBindings.BindCommandExecuted(this, this.ChallengeMenu.OpenLobby, this.OpenLobbyExecuted);
        }
        if ((this._BindOpenRaid == true)) {
            this.BindButtonToCommand(this._OpenRaidButton, this.ChallengeMenu.OpenRaid);
        }
        if ((this._BindOpenArena == true)) {
            this.BindButtonToCommand(this._OpenArenaButton, this.ChallengeMenu.OpenArena);
        }
    }
    
    public virtual void OpenLobbyExecuted(OpenLobbyCommand command) {
    }
    
    /// <summary>
    /// OpenCastleRush is never bound in Bind; this method is the only shown path that publishes it.
    /// </summary>
    public virtual void ExecuteOpenCastleRush() {
        this.ChallengeMenu.OpenCastleRush.OnNext(new OpenCastleRushCommand(){
            Sender = this.ChallengeMenu,
        });
    }
    
    public virtual void ExecuteOpenLobby() {
        this.ChallengeMenu.OpenLobby.OnNext(new OpenLobbyCommand(){
            Sender = this.ChallengeMenu,
        });
    }
    
    public virtual void ExecuteOpenRaid() {
        this.ChallengeMenu.OpenRaid.OnNext(new OpenRaidCommand(){
            Sender = this.ChallengeMenu,
        });
    }
    
    public virtual void ExecuteOpenArena() {
        this.ChallengeMenu.OpenArena.OnNext(new OpenArenaCommand(){
            Sender = this.ChallengeMenu,
        });
    }
}
