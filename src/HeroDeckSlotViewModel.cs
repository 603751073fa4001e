/// <summary>
/// Holds the observable state of a single hero slot in a battle deck, the two commands a slot
/// raises, and a subclass that decides whether a click should be ignored while
/// ButtonCommon.DisableAllButton is set. The base class creates seven observable properties and two
/// signals in Bind. Its Execute methods push newly built command objects through those signals, and
/// FillCommands and FillProperties register them by name. Setting the subclass's ForceClickOneTime
/// flag makes IsDisableOnClick return false even while DisableAllButton is true.
/// </summary>
public class HeroDeckSlotViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// Backing fields stay null until Bind assigns new wrappers, so the plain accessors throw
    /// NullReferenceException before Bind.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<UserHero> _UserHeroProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _IdProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _IndexProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsEmptyProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroDeckSlotState> _StateProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroIconViewModel> _HeroIconProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsReadyProperty;
    
    private uFrame.MVVM.ViewModels.Signal<LoadHeroDeckSlotCommand> _LoadHeroDeckSlot;
    
    private uFrame.MVVM.ViewModels.Signal<ClickHeroDeckSlotCommand> _ClickHeroDeckSlot;
    
    /// <summary>
    /// Only forwards the id to the base view model; the wrappers and signals are created later by
    /// Bind.
    /// </summary>
    public HeroDeckSlotViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UserHero> UserHeroProperty {
        get {
            return this._UserHeroProperty;
        }
        set {
            this._UserHeroProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> IdProperty {
        get {
            return this._IdProperty;
        }
        set {
            this._IdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> IndexProperty {
        get {
            return this._IndexProperty;
        }
        set {
            this._IndexProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsEmptyProperty {
        get {
            return this._IsEmptyProperty;
        }
        set {
            this._IsEmptyProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroDeckSlotState> StateProperty {
        get {
            return this._StateProperty;
        }
        set {
            this._StateProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroIconViewModel> HeroIconProperty {
        get {
            return this._HeroIconProperty;
        }
        set {
            this._HeroIconProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsReadyProperty {
        get {
            return this._IsReadyProperty;
        }
        set {
            this._IsReadyProperty = value;
        }
    }
    
    public virtual UserHero UserHero {
        get {
            return this.UserHeroProperty.Value;
        }
        set {
            this.UserHeroProperty.Value = value;
        }
    }
    
    /// <summary>
    /// This observable string is separate from the id passed to the constructor, and nothing in
    /// this file keeps the two equal.
    /// </summary>
    public virtual string Id {
        get {
            return this.IdProperty.Value;
        }
        set {
            this.IdProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Any int is accepted; no range check ties it to a position in a collection.
    /// </summary>
    public virtual int Index {
        get {
            return this.IndexProperty.Value;
        }
        set {
            this.IndexProperty.Value = value;
        }
    }
    
    /// <summary>
    /// IsEmpty is stored independently of UserHero. Nothing here updates it when UserHero changes,
    /// so callers must keep the two consistent.
    /// </summary>
    public virtual bool IsEmpty {
        get {
            return this.IsEmptyProperty.Value;
        }
        set {
            this.IsEmptyProperty.Value = value;
        }
    }
    
    public virtual HeroDeckSlotState State {
        get {
            return this.StateProperty.Value;
        }
        set {
            this.StateProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Holds a nested view model. It is registered with the first flag set in FillProperties,
    /// unlike the scalar properties.
    /// </summary>
    public virtual HeroIconViewModel HeroIcon {
        get {
            return this.HeroIconProperty.Value;
        }
        set {
            this.HeroIconProperty.Value = value;
        }
    }
    
    public virtual bool IsReady {
        get {
            return this.IsReadyProperty.Value;
        }
        set {
            this.IsReadyProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadHeroDeckSlotCommand> LoadHeroDeckSlot {
        get {
            return this._LoadHeroDeckSlot;
        }
        set {
            this._LoadHeroDeckSlot = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ClickHeroDeckSlotCommand> ClickHeroDeckSlot {
        get {
            return this._ClickHeroDeckSlot;
        }
        set {
            this._ClickHeroDeckSlot = value;
        }
    }
    
    /// <summary>
    /// Calls the base Bind first, then creates both signals through their setters and the seven
    /// wrappers directly into their fields. Running Bind again replaces them all and leaves old
    /// subscribers detached.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadHeroDeckSlot = new uFrame.MVVM.ViewModels.Signal<LoadHeroDeckSlotCommand>(this);
        this.ClickHeroDeckSlot = new uFrame.MVVM.ViewModels.Signal<ClickHeroDeckSlotCommand>(this);
        _UserHeroProperty = new uFrame.MVVM.ViewModels.P<UserHero>(this, "UserHero");
        _IdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Id");
        _IndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Index");
        _IsEmptyProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsEmpty");
        _StateProperty = new uFrame.MVVM.ViewModels.P<HeroDeckSlotState>(this, "State");
        _HeroIconProperty = new uFrame.MVVM.ViewModels.P<HeroIconViewModel>(this, "HeroIcon");
        _IsReadyProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsReady");
    }
    
    /// <summary>
    /// Each call sends a newly built LoadHeroDeckSlotCommand with no payload;
    /// ExecuteClickHeroDeckSlot below does the same with its own command.
    /// </summary>
    public virtual void ExecuteLoadHeroDeckSlot() {
        this.LoadHeroDeckSlot.OnNext(new LoadHeroDeckSlotCommand());
    }
    
    public virtual void ExecuteClickHeroDeckSlot() {
        this.ClickHeroDeckSlot.OnNext(new ClickHeroDeckSlotCommand());
    }
    
    /// <summary>
    /// Both commands are registered with typeof(void) as their parameter type, matching the
    /// argument-free Execute methods.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadHeroDeckSlot", this.LoadHeroDeckSlot) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickHeroDeckSlot", this.ClickHeroDeckSlot) { ParameterType = typeof(void) });
    }
    
    /// <summary>
    /// Registers the backing fields directly. HeroIcon is the only entry with the first flag true
    /// and State the only one with the third flag true.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_UserHeroProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsEmptyProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StateProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroIconProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsReadyProperty, false, false, false, false));
    }
}
/// <summary>
/// Adds a click-override flag on top of the generated slot state.
/// </summary>
public class HeroDeckSlotViewModel : HeroDeckSlotViewModelBase {

    public HeroDeckSlotViewModel(string id) : 
            base(id) {
    }

    /// <summary>
    /// A public field that defaults to false. Inside this class, only SetForceClickOneTime changes
    /// it, and nothing here sets it back to false.
    /// </summary>
    public bool ForceClickOneTime;
    
    public void SetForceClickOneTime() {
        ForceClickOneTime = true;
    }
    
    /// <summary>
    /// Returns true only when ButtonCommon.DisableAllButton is true and ForceClickOneTime is false.
    /// With DisableAllButton true and the flag set the result is false, and with DisableAllButton
    /// false it is false whatever the flag holds.
    /// </summary>
    public bool IsDisableOnClick() {
        return ButtonCommon.DisableAllButton && !ForceClickOneTime;
    }
}
