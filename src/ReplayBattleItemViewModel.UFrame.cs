/*
 * Base view model for one row of the replay list. It keeps four observable strings (the result,
 * both player names and the replay id), two collections of hero icon view models for the first and
 * second team, and a GoToBattleReplay signal. Bind creates all of them, and the plain accessors
 * such as Username1 read and write through the properties, so they must not be used before Bind.
 * FillCommands and FillProperties report the signal and the six members to the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class ReplayBattleItemViewModelBase : ViewModel {
    private P<string> _ResultProperty;
    
    private P<string> _Username1Property;
    
    private P<string> _Username2Property;
    
    /// <summary>
    /// Holds the replay id as text; the item controller parses it back to a long.
    /// </summary>
    private P<string> _ReplayBattleIdProperty;
    
    /// <summary>
    /// The list controller fills this with one icon per hero slot of the first team.
    /// </summary>
    private ModelCollection<HeroReplayIconViewModel> _HeroesIcon;
    
    /// <summary>
    /// The list controller fills this with one icon per hero slot of the second team.
    /// </summary>
    private ModelCollection<HeroReplayIconViewModel> _HeroesEnemyIcon;
    
    /// <summary>
    /// The item controller sets this signal's Action to its GoToBattleReplayHandler.
    /// </summary>
    private Signal<GoToBattleReplayCommand> _GoToBattleReplay;
    
    public ReplayBattleItemViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<string> ResultProperty {
        get {
            return _ResultProperty;
        }
        set {
            _ResultProperty = value;
        }
    }
    
    public virtual P<string> Username1Property {
        get {
            return _Username1Property;
        }
        set {
            _Username1Property = value;
        }
    }
    
    public virtual P<string> Username2Property {
        get {
            return _Username2Property;
        }
        set {
            _Username2Property = value;
        }
    }
    
    public virtual P<string> ReplayBattleIdProperty {
        get {
            return _ReplayBattleIdProperty;
        }
        set {
            _ReplayBattleIdProperty = value;
        }
    }
    
    public virtual string Result {
        get {
            return ResultProperty.Value;
        }
        set {
            ResultProperty.Value = value;
        }
    }
    
    public virtual string Username1 {
        get {
            return Username1Property.Value;
        }
        set {
            Username1Property.Value = value;
        }
    }
    
    public virtual string Username2 {
        get {
            return Username2Property.Value;
        }
        set {
            Username2Property.Value = value;
        }
    }
    
    /// <summary>
    /// The item controller passes this value to long.Parse, so it must hold only a whole number.
    /// </summary>
    public virtual string ReplayBattleId {
        get {
            return ReplayBattleIdProperty.Value;
        }
        set {
            ReplayBattleIdProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<HeroReplayIconViewModel> HeroesIcon {
        get {
            return _HeroesIcon;
        }
        set {
            _HeroesIcon = value;
        }
    }
    
    public virtual ModelCollection<HeroReplayIconViewModel> HeroesEnemyIcon {
        get {
            return _HeroesEnemyIcon;
        }
        set {
            _HeroesEnemyIcon = value;
        }
    }
    
    public virtual Signal<GoToBattleReplayCommand> GoToBattleReplay {
        get {
            return _GoToBattleReplay;
        }
        set {
            _GoToBattleReplay = value;
        }
    }
    
    /// <summary>
    /// Bind creates every one of the seven members anew, so anything assigned through the setters
    /// before Bind is replaced.
    /// </summary>
    public override void Bind() {
        base.Bind();
        GoToBattleReplay = new Signal<GoToBattleReplayCommand>(this);
        _ResultProperty = new P<string>(this, "Result");
        _Username1Property = new P<string>(this, "Username1");
        _Username2Property = new P<string>(this, "Username2");
        _ReplayBattleIdProperty = new P<string>(this, "ReplayBattleId");
        _HeroesIcon = new ModelCollection<HeroReplayIconViewModel>(this, "HeroesIcon");
        _HeroesEnemyIcon = new ModelCollection<HeroReplayIconViewModel>(this, "HeroesEnemyIcon");
    }
    
    public virtual void ExecuteGoToBattleReplay() {
        // Sends a new command on the signal, and the item controller's handler then reads that
        // command's Sender.
        GoToBattleReplay.OnNext(new GoToBattleReplayCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // ParameterType void registers the command as taking no argument.
        list.Add(new ViewModelCommandInfo("GoToBattleReplay", GoToBattleReplay) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ResultProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Username1Property, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Username2Property, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ReplayBattleIdProperty, false, false, false, false));
        // The two collections are registered with their first two flags true, unlike the four
        // string properties.
        list.Add(new ViewModelPropertyInfo(_HeroesIcon, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroesEnemyIcon, true, true, false, false));
    }
}
