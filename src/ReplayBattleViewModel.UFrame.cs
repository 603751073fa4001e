/*
 * Base view model for the replay list popup. It holds a Replays collection of row view models plus
 * load and close signals. Bind creates all three, and the Execute methods push new command objects
 * onto the signals, whose Actions the list controller points at its handlers. FillCommands and
 * FillProperties expose these members to the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class ReplayBattleViewModelBase : ViewModel {
    /// <summary>
    /// The list controller rebuilds this collection, clearing it before adding one row per replay.
    /// </summary>
    private ModelCollection<ReplayBattleItemViewModel> _Replays;
    
    private Signal<LoadReplayBattleCommand> _LoadReplayBattle;
    
    private Signal<CloseReplayBattleCommand> _CloseReplayBattle;
    
    public ReplayBattleViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual ModelCollection<ReplayBattleItemViewModel> Replays {
        get {
            return _Replays;
        }
        set {
            _Replays = value;
        }
    }
    
    public virtual Signal<LoadReplayBattleCommand> LoadReplayBattle {
        get {
            return _LoadReplayBattle;
        }
        set {
            _LoadReplayBattle = value;
        }
    }
    
    public virtual Signal<CloseReplayBattleCommand> CloseReplayBattle {
        get {
            return _CloseReplayBattle;
        }
        set {
            _CloseReplayBattle = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        LoadReplayBattle = new Signal<LoadReplayBattleCommand>(this);
        CloseReplayBattle = new Signal<CloseReplayBattleCommand>(this);
        // The collection is created anew on each Bind, replacing any collection assigned earlier
        // through the setter.
        _Replays = new ModelCollection<ReplayBattleItemViewModel>(this, "Replays");
    }
    
    /// <summary>
    /// Leads to the controller's load handler, which clears Replays and fills it again from the
    /// battle service.
    /// </summary>
    public virtual void ExecuteLoadReplayBattle() {
        LoadReplayBattle.OnNext(new LoadReplayBattleCommand());
    }
    
    /// <summary>
    /// Leads to a close-popup command published with this view model's type as its content.
    /// </summary>
    public virtual void ExecuteCloseReplayBattle() {
        CloseReplayBattle.OnNext(new CloseReplayBattleCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadReplayBattle", LoadReplayBattle) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("CloseReplayBattle", CloseReplayBattle) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_Replays, true, true, false, false));
    }
}
