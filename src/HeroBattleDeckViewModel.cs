/*
 * Holds the observable state and command signals for a hero battle-deck screen, plus a subclass
 * that tracks the user's decks and releases hero skeletons registered with AssetLoaderManager. The
 * base class creates its six scalar properties, two collections and twelve signals in Bind. Each
 * Execute method pushes a newly built command object through its signal to whatever has
 * subscribed. FillCommands and FillProperties register the same signals and wrappers under string
 * names. Until Bind has run, the backing fields are null, so the plain accessors and Execute
 * methods throw NullReferenceException.
 */
using System.Collections.Generic;
using UniRx;
public class HeroBattleDeckViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// Backing fields for the observable wrappers. Each is null until Bind assigns a new instance,
    /// and the public setters below can swap it for another one later.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<int> _CurrentDeckProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _NameDeckProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroBattleDeckState> _StateProperty;
    
    private uFrame.MVVM.ViewModels.P<DeckControlType> _ControlTypeProperty;
    
    private uFrame.MVVM.ViewModels.P<FormationType> _FormationTypeProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _TotalDeckProperty;
    
    /// <summary>
    /// Pages holds DotViewModel entries and Slots holds HeroDeckSlotViewModel entries. Both are
    /// created in Bind and registered as collections in FillProperties.
    /// </summary>
    private uFrame.MVVM.ViewModels.ModelCollection<DotViewModel> _Pages;
    
    private uFrame.MVVM.ViewModels.ModelCollection<HeroDeckSlotViewModel> _Slots;
    
    /// <summary>
    /// There is one signal per command. Only the SelectBattleDeckSlot and ClickBattleDeckSlot
    /// commands carry an Argument; the rest are sent as bare command objects.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<LoadBattleDeckCommand> _LoadBattleDeck;
    
    private uFrame.MVVM.ViewModels.Signal<DisbandDeckCommand> _DisbandDeck;
    
    private uFrame.MVVM.ViewModels.Signal<AutoFormationCommand> _AutoFormation;
    
    private uFrame.MVVM.ViewModels.Signal<OpenFormationCommand> _OpenFormation;
    
    private uFrame.MVVM.ViewModels.Signal<OpenHeroDeckCommand> _OpenHeroDeck;
    
    private uFrame.MVVM.ViewModels.Signal<SelectBattleDeckSlotCommand> _SelectBattleDeckSlot;
    
    private uFrame.MVVM.ViewModels.Signal<ClickBattleDeckSlotCommand> _ClickBattleDeckSlot;
    
    private uFrame.MVVM.ViewModels.Signal<LoadCurrentDeckCommand> _LoadCurrentDeck;
    
    private uFrame.MVVM.ViewModels.Signal<PagingBattleDeckCommand> _PagingBattleDeck;
    
    private uFrame.MVVM.ViewModels.Signal<PreviousBattleDeckCommand> _PreviousBattleDeck;
    
    private uFrame.MVVM.ViewModels.Signal<NextBattleDeckCommand> _NextBattleDeck;
    
    private uFrame.MVVM.ViewModels.Signal<LoadBattleDeckDoneCommand> _LoadBattleDeckDone;
    
    /// <summary>
    /// The id goes straight to the base view model. Nothing is created here, because the wrappers
    /// and signals are filled in by Bind.
    /// </summary>
    public HeroBattleDeckViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Exposes the wrapper object itself. The setter replaces the whole wrapper, so anything
    /// subscribed to the old wrapper does not see values written through the new one.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<int> CurrentDeckProperty {
        get {
            return this._CurrentDeckProperty;
        }
        set {
            this._CurrentDeckProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> NameDeckProperty {
        get {
            return this._NameDeckProperty;
        }
        set {
            this._NameDeckProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroBattleDeckState> StateProperty {
        get {
            return this._StateProperty;
        }
        set {
            this._StateProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<DeckControlType> ControlTypeProperty {
        get {
            return this._ControlTypeProperty;
        }
        set {
            this._ControlTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<FormationType> FormationTypeProperty {
        get {
            return this._FormationTypeProperty;
        }
        set {
            this._FormationTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> TotalDeckProperty {
        get {
            return this._TotalDeckProperty;
        }
        set {
            this._TotalDeckProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through the virtual CurrentDeckProperty getter, so the value lives in
    /// the wrapper object and an override of that getter redirects it.
    /// </summary>
    public virtual int CurrentDeck {
        get {
            return this.CurrentDeckProperty.Value;
        }
        set {
            this.CurrentDeckProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Any string is stored as given, including null or empty; no check is made.
    /// </summary>
    public virtual string NameDeck {
        get {
            return this.NameDeckProperty.Value;
        }
        set {
            this.NameDeckProperty.Value = value;
        }
    }
    
    public virtual HeroBattleDeckState State {
        get {
            return this.StateProperty.Value;
        }
        set {
            this.StateProperty.Value = value;
        }
    }
    
    public virtual DeckControlType ControlType {
        get {
            return this.ControlTypeProperty.Value;
        }
        set {
            this.ControlTypeProperty.Value = value;
        }
    }
    
    public virtual FormationType FormationType {
        get {
            return this.FormationTypeProperty.Value;
        }
        set {
            this.FormationTypeProperty.Value = value;
        }
    }
    
    /// <summary>
    /// No code here keeps CurrentDeck between 0 and TotalDeck, or in any other range. Both accept
    /// any int.
    /// </summary>
    public virtual int TotalDeck {
        get {
            return this.TotalDeckProperty.Value;
        }
        set {
            this.TotalDeckProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Replacing the collection through this setter does not update the entry FillProperties
    /// registered, because FillProperties reads _Pages directly.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.ModelCollection<DotViewModel> Pages {
        get {
            return this._Pages;
        }
        set {
            this._Pages = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.ModelCollection<HeroDeckSlotViewModel> Slots {
        get {
            return this._Slots;
        }
        set {
            this._Slots = value;
        }
    }
    
    /// <summary>
    /// Bind fills each signal property through its virtual setter, so an override of the setter
    /// sees the new signal.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<LoadBattleDeckCommand> LoadBattleDeck {
        get {
            return this._LoadBattleDeck;
        }
        set {
            this._LoadBattleDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<DisbandDeckCommand> DisbandDeck {
        get {
            return this._DisbandDeck;
        }
        set {
            this._DisbandDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<AutoFormationCommand> AutoFormation {
        get {
            return this._AutoFormation;
        }
        set {
            this._AutoFormation = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenFormationCommand> OpenFormation {
        get {
            return this._OpenFormation;
        }
        set {
            this._OpenFormation = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OpenHeroDeckCommand> OpenHeroDeck {
        get {
            return this._OpenHeroDeck;
        }
        set {
            this._OpenHeroDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<SelectBattleDeckSlotCommand> SelectBattleDeckSlot {
        get {
            return this._SelectBattleDeckSlot;
        }
        set {
            this._SelectBattleDeckSlot = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<ClickBattleDeckSlotCommand> ClickBattleDeckSlot {
        get {
            return this._ClickBattleDeckSlot;
        }
        set {
            this._ClickBattleDeckSlot = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadCurrentDeckCommand> LoadCurrentDeck {
        get {
            return this._LoadCurrentDeck;
        }
        set {
            this._LoadCurrentDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<PagingBattleDeckCommand> PagingBattleDeck {
        get {
            return this._PagingBattleDeck;
        }
        set {
            this._PagingBattleDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<PreviousBattleDeckCommand> PreviousBattleDeck {
        get {
            return this._PreviousBattleDeck;
        }
        set {
            this._PreviousBattleDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<NextBattleDeckCommand> NextBattleDeck {
        get {
            return this._NextBattleDeck;
        }
        set {
            this._NextBattleDeck = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<LoadBattleDeckDoneCommand> LoadBattleDeckDone {
        get {
            return this._LoadBattleDeckDone;
        }
        set {
            this._LoadBattleDeckDone = value;
        }
    }
    
    /// <summary>
    /// Calls the base Bind first, then creates the signals through their setters and the observable
    /// members directly into their fields. The name string given to each wrapper matches its plain
    /// accessor. Calling Bind again replaces every wrapper and signal, and subscribers on the old
    /// objects are left detached.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadBattleDeck = new uFrame.MVVM.ViewModels.Signal<LoadBattleDeckCommand>(this);
        this.DisbandDeck = new uFrame.MVVM.ViewModels.Signal<DisbandDeckCommand>(this);
        this.AutoFormation = new uFrame.MVVM.ViewModels.Signal<AutoFormationCommand>(this);
        this.OpenFormation = new uFrame.MVVM.ViewModels.Signal<OpenFormationCommand>(this);
        this.OpenHeroDeck = new uFrame.MVVM.ViewModels.Signal<OpenHeroDeckCommand>(this);
        this.SelectBattleDeckSlot = new uFrame.MVVM.ViewModels.Signal<SelectBattleDeckSlotCommand>(this);
        this.ClickBattleDeckSlot = new uFrame.MVVM.ViewModels.Signal<ClickBattleDeckSlotCommand>(this);
        this.LoadCurrentDeck = new uFrame.MVVM.ViewModels.Signal<LoadCurrentDeckCommand>(this);
        this.PagingBattleDeck = new uFrame.MVVM.ViewModels.Signal<PagingBattleDeckCommand>(this);
        this.PreviousBattleDeck = new uFrame.MVVM.ViewModels.Signal<PreviousBattleDeckCommand>(this);
        this.NextBattleDeck = new uFrame.MVVM.ViewModels.Signal<NextBattleDeckCommand>(this);
        this.LoadBattleDeckDone = new uFrame.MVVM.ViewModels.Signal<LoadBattleDeckDoneCommand>(this);
        _CurrentDeckProperty = new uFrame.MVVM.ViewModels.P<int>(this, "CurrentDeck");
        _NameDeckProperty = new uFrame.MVVM.ViewModels.P<string>(this, "NameDeck");
        _StateProperty = new uFrame.MVVM.ViewModels.P<HeroBattleDeckState>(this, "State");
        _ControlTypeProperty = new uFrame.MVVM.ViewModels.P<DeckControlType>(this, "ControlType");
        _FormationTypeProperty = new uFrame.MVVM.ViewModels.P<FormationType>(this, "FormationType");
        _TotalDeckProperty = new uFrame.MVVM.ViewModels.P<int>(this, "TotalDeck");
        _Pages = new uFrame.MVVM.ViewModels.ModelCollection<DotViewModel>(this, "Pages");
        _Slots = new uFrame.MVVM.ViewModels.ModelCollection<HeroDeckSlotViewModel>(this, "Slots");
    }
    
    /// <summary>
    /// Builds a new LoadBattleDeckCommand on every call and passes it to OnNext. The other
    /// parameterless Execute methods below follow the same pattern with their own command type.
    /// </summary>
    public virtual void ExecuteLoadBattleDeck() {
        this.LoadBattleDeck.OnNext(new LoadBattleDeckCommand());
    }
    
    public virtual void ExecuteDisbandDeck() {
        this.DisbandDeck.OnNext(new DisbandDeckCommand());
    }
    
    public virtual void ExecuteAutoFormation() {
        this.AutoFormation.OnNext(new AutoFormationCommand());
    }
    
    public virtual void ExecuteOpenFormation() {
        this.OpenFormation.OnNext(new OpenFormationCommand());
    }
    
    public virtual void ExecuteOpenHeroDeck() {
        this.OpenHeroDeck.OnNext(new OpenHeroDeckCommand());
    }
    
    /// <summary>
    /// Copies the string into the command's Argument unchanged. Null and empty strings pass
    /// through, since nothing checks them.
    /// </summary>
    public virtual void ExecuteSelectBattleDeckSlot(string argument) {
        this.SelectBattleDeckSlot.OnNext(new SelectBattleDeckSlotCommand() {
                    Argument = argument});
    }
    
    /// <summary>
    /// Sends the given slot view model as the command's Argument, without a null check.
    /// </summary>
    public virtual void ExecuteClickBattleDeckSlot(HeroDeckSlotViewModel argument) {
        this.ClickBattleDeckSlot.OnNext(new ClickBattleDeckSlotCommand() {
                    Argument = argument});
    }
    
    public virtual void ExecuteLoadCurrentDeck() {
        this.LoadCurrentDeck.OnNext(new LoadCurrentDeckCommand());
    }
    
    public virtual void ExecutePagingBattleDeck() {
        this.PagingBattleDeck.OnNext(new PagingBattleDeckCommand());
    }
    
    public virtual void ExecutePreviousBattleDeck() {
        this.PreviousBattleDeck.OnNext(new PreviousBattleDeckCommand());
    }
    
    public virtual void ExecuteNextBattleDeck() {
        this.NextBattleDeck.OnNext(new NextBattleDeckCommand());
    }
    
    public virtual void ExecuteLoadBattleDeckDone() {
        this.LoadBattleDeckDone.OnNext(new LoadBattleDeckDoneCommand());
    }
    
    /// <summary>
    /// Appends one entry per signal after the base entries, pairing the lookup name with a
    /// parameter type. Ten commands use typeof(void), SelectBattleDeckSlot uses string, and
    /// ClickBattleDeckSlot uses HeroDeckSlotViewModel. Entries read the signals through their
    /// getters, so if this runs before Bind they hold null.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadBattleDeck", this.LoadBattleDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("DisbandDeck", this.DisbandDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AutoFormation", this.AutoFormation) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenFormation", this.OpenFormation) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenHeroDeck", this.OpenHeroDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SelectBattleDeckSlot", this.SelectBattleDeckSlot) { ParameterType = typeof(string) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickBattleDeckSlot", this.ClickBattleDeckSlot) { ParameterType = typeof(HeroDeckSlotViewModel) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadCurrentDeck", this.LoadCurrentDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("PagingBattleDeck", this.PagingBattleDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("PreviousBattleDeck", this.PreviousBattleDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("NextBattleDeck", this.NextBattleDeck) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadBattleDeckDone", this.LoadBattleDeckDone) { ParameterType = typeof(void) });
    }
    
    /// <summary>
    /// Registers the backing fields directly, not through the virtual getters. Pages and Slots are
    /// the only entries with the first two flags true. State is the only one with the third flag
    /// true, and the other scalars pass all four flags as false.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CurrentDeckProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameDeckProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StateProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ControlTypeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_FormationTypeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TotalDeckProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Pages, true, true, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Slots, true, true, false, false));
    }
}
/// <summary>
/// Adds the selected deck, the list of user decks and a list of heroes whose skeleton ids are later
/// removed from AssetLoaderManager's don't-clear list.
/// </summary>
public class HeroBattleDeckViewModel : HeroBattleDeckViewModelBase {
    
    /// <summary>
    /// Unlike the base-class wrappers, this wrapper is not created in Bind. It must be assigned
    /// through UserDeckProperty before UserDeck is read or written.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<UserDeck> _UserDeckProperty;
    
    /// <summary>
    /// Starts as null. Nothing in this class sets it.
    /// </summary>
    public string SelectedHeroId;
    
    /// <summary>
    /// Starts as null, so callers must assign a list before reading or adding to it.
    /// </summary>
    public List<UserDeck> UserDecks;
    
    /// <summary>
    /// Starts as an empty list, but ClearHeroesFromCache sets it to null. Code that adds to it
    /// after a clear must first assign a new list.
    /// </summary>
    public List<UserHero> PreHeroes = new List<UserHero>();
    
    /// <summary>
    /// Defaults to true. Nothing in this class changes it.
    /// </summary>
    public bool IsPreparingToStartBattle = true;
    
    public HeroBattleDeckViewModel(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UserDeck> UserDeckProperty {
        get {
            return this._UserDeckProperty;
        }
        set {
            this._UserDeckProperty = value;
        }
    }
    
    /// <summary>
    /// Uses _UserDeckProperty directly rather than the virtual UserDeckProperty getter, so
    /// overriding that getter does not change what this accessor reads or writes.
    /// </summary>
    public virtual UserDeck UserDeck {
        get {
            return this._UserDeckProperty.Value;
        }
        set {
            this._UserDeckProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Passes the ids straight to AssetLoaderManager without recording them in PreHeroes.
    /// ClearHeroesFromCache only removes ids taken from PreHeroes, so it does not remove these.
    /// </summary>
    public void AddHeroesToCache(List<long> heroes) {
        AssetLoaderManager.Instance.AddDontClearSkeletons(heroes);
    }
    
    /// <summary>
    /// Collects the CurrentSpine id of each hero in PreHeroes, skipping any listed in exceptIds. It
    /// then removes the collected ids from AssetLoaderManager's don't-clear list. Example: spines
    /// 10, 20 and 30 with exceptIds [20] give a removal list of [10, 30]; with exceptIds null, all
    /// three are removed.
    /// </summary>
    public void ClearHeroesFromCache(List<long> exceptIds = null) {
        var removeList = new List<long>();
        // After an earlier call PreHeroes is null. This guard then skips the loop and an empty
        // list is sent.
        if(PreHeroes != null) {
            for(var i = 0; i < PreHeroes.Count; i++) {
                var hero = PreHeroes[i];
                var spineId = hero.CurrentSpine;
                if(exceptIds != null) {
                    // List.Contains is a linear search. If two heroes share a spine id, that id is
                    // added twice.
                    if(!exceptIds.Contains(spineId)) {
                        removeList.Add(spineId);
                    }
                } else {
                    removeList.Add(spineId);
                }
            }
        }
        // Called even when removeList is empty.
        AssetLoaderManager.Instance.RemoveDontClearSkeletons(removeList);
        // Nulling the list makes a second call a no-op removal. It also means PreHeroes.Add would
        // throw until a new list is assigned.
        PreHeroes = null;
    }
}
