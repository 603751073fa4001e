/*
 * Generated base view model for the adventure menu, exposing three parameterless command signals
 * for dungeon, tower and adventure. Bind must run before use: it calls the framework's Bind and
 * then creates each signal, and both the Execute methods and FillCommands read those signals. Each
 * Execute method pushes a fresh command object into its signal. FillCommands lists the three
 * signals by name so the framework can find them.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class AdventureMenuViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// Null until Bind or the public setter assigns it, like the other two signal fields.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<OpenDungeonCommand> _OpenDungeon;
    
    private uFrame.MVVM.ViewModels.Signal<OpenTowerCommand> _OpenTower;
    
    private uFrame.MVVM.ViewModels.Signal<OpenAdventureCommand> _OpenAdventure;
    
    public AdventureMenuViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenDungeonCommand> OpenDungeon {
        get {
            return _OpenDungeon;
        }
        set {
            _OpenDungeon = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenTowerCommand> OpenTower {
        get {
            return _OpenTower;
        }
        set {
            _OpenTower = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenAdventureCommand> OpenAdventure {
        get {
            return _OpenAdventure;
        }
        set {
            _OpenAdventure = value;
        }
    }
    
    /// <summary>
    /// The base Bind runs first and the signals are created after it, so a repeated Bind replaces
    /// all three with new instances.
    /// </summary>
    public override void Bind() {
        base.Bind();
        OpenDungeon = new uFrame.MVVM.ViewModels.Signal<OpenDungeonCommand>(this);
        OpenTower = new uFrame.MVVM.ViewModels.Signal<OpenTowerCommand>(this);
        OpenAdventure = new uFrame.MVVM.ViewModels.Signal<OpenAdventureCommand>(this);
    }
    
    /// <summary>
    /// Throws NullReferenceException if called before Bind, because OpenDungeon is still null then.
    /// </summary>
    public virtual void ExecuteOpenDungeon() {
        this.OpenDungeon.OnNext(new OpenDungeonCommand());
    }
    
    public virtual void ExecuteOpenTower() {
        this.OpenTower.OnNext(new OpenTowerCommand());
    }
    
    public virtual void ExecuteOpenAdventure() {
        this.OpenAdventure.OnNext(new OpenAdventureCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // ParameterType typeof(void) marks the command as taking no argument.
        list.Add(new ViewModelCommandInfo("OpenDungeon", OpenDungeon) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("OpenTower", OpenTower) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("OpenAdventure", OpenAdventure) { ParameterType = typeof (void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
