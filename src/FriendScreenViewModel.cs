/*
 * Backs a friend profile screen with observable state, a list of hero view models and eight
 * parameterless command signals, for the uFrame MVVM framework. The base class creates every
 * property, the ListHero collection and every signal in Bind(), so its wrappers and Execute
 * methods only work after Bind() has run. Execute methods push a new command object into the
 * matching signal, and FillCommands and FillProperties report the instances Bind() created. The
 * derived class adds FriendDeck, an observable built inline at construction rather than in Bind(),
 * and a plain Description field; neither is reported through FillProperties.
 */
#pragma warning disable 109
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

     
/// <summary>
/// Every observable member below is null between construction and Bind(); Bind() is the only place
/// in this class that creates them.
/// </summary>
public class FriendScreenViewModelBase : ViewModel {
    
    private P<long> _UserIdProperty;
    
    private P<string> _DeckNameProperty;
    
    private P<long> _RemainSendPointTimeProperty;
    
    private P<int> _LevelProperty;
    
    private P<long> _AvatarIdProperty;
    
    private P<bool> _ShowAddProperty;
    
    private P<bool> _ShowHeroProperty;
    
    private P<string> _NicknameProperty;
    
    private P<bool> _AlreadyFriendProperty;
    
    /// <summary>
    /// Holds child FriendHeroViewModel items; the collection object itself is created in Bind() and
    /// registered under the name "ListHero".
    /// </summary>
    private ModelCollection<FriendHeroViewModel> _ListHero;
    
    /// <summary>
    /// Each of the eight signal fields stays null until Bind(), so Execute calls made earlier throw
    /// NullReferenceException.
    /// </summary>
    private Signal<LoadRaidDeck1Command> _LoadRaidDeck1;
    
    private Signal<OpenHeroListCommand> _OpenHeroList;
    
    private Signal<AttackCommand> _Attack;
    
    private Signal<LoadDefaultDeckCommand> _LoadDefaultDeck;
    
    private Signal<SendHonorCommand> _SendHonor;
    
    private Signal<LoadRaidDeck2Command> _LoadRaidDeck2;
    
    private Signal<AddFriendCommand> _AddFriend;
    
    private Signal<LoadArenaDeckCommand> _LoadArenaDeck;
    
    /// <summary>
    /// The id goes straight to the framework base class; member creation waits for Bind().
    /// </summary>
    public FriendScreenViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Replacing the observable through this setter detaches it from existing subscribers, who keep
    /// the old instance; assign through UserId to notify them instead.
    /// </summary>
    public virtual P<long> UserIdProperty {
        get {
            return _UserIdProperty;
        }
        set {
            _UserIdProperty = value;
        }
    }
    
    public virtual P<string> DeckNameProperty {
        get {
            return _DeckNameProperty;
        }
        set {
            _DeckNameProperty = value;
        }
    }
    
    public virtual P<long> RemainSendPointTimeProperty {
        get {
            return _RemainSendPointTimeProperty;
        }
        set {
            _RemainSendPointTimeProperty = value;
        }
    }
    
    public virtual P<int> LevelProperty {
        get {
            return _LevelProperty;
        }
        set {
            _LevelProperty = value;
        }
    }
    
    public virtual P<long> AvatarIdProperty {
        get {
            return _AvatarIdProperty;
        }
        set {
            _AvatarIdProperty = value;
        }
    }
    
    public virtual P<bool> ShowAddProperty {
        get {
            return _ShowAddProperty;
        }
        set {
            _ShowAddProperty = value;
        }
    }
    
    public virtual P<bool> ShowHeroProperty {
        get {
            return _ShowHeroProperty;
        }
        set {
            _ShowHeroProperty = value;
        }
    }
    
    public virtual P<string> NicknameProperty {
        get {
            return _NicknameProperty;
        }
        set {
            _NicknameProperty = value;
        }
    }
    
    public virtual P<bool> AlreadyFriendProperty {
        get {
            return _AlreadyFriendProperty;
        }
        set {
            _AlreadyFriendProperty = value;
        }
    }
    
    /// <summary>
    /// The wrappers from here down read or write Value on the current observable, so they raise
    /// change notifications and need Bind() to have run first.
    /// </summary>
    public virtual long UserId {
        get {
            return this.UserIdProperty.Value;
        }
        set {
            this.UserIdProperty.Value = value;
        }
    }
    
    public virtual string DeckName {
        get {
            return this.DeckNameProperty.Value;
        }
        set {
            this.DeckNameProperty.Value = value;
        }
    }
    
    public virtual long RemainSendPointTime {
        get {
            return this.RemainSendPointTimeProperty.Value;
        }
        set {
            this.RemainSendPointTimeProperty.Value = value;
        }
    }
    
    public virtual int Level {
        get {
            return this.LevelProperty.Value;
        }
        set {
            this.LevelProperty.Value = value;
        }
    }
    
    public virtual long AvatarId {
        get {
            return this.AvatarIdProperty.Value;
        }
        set {
            this.AvatarIdProperty.Value = value;
        }
    }
    
    public virtual bool ShowAdd {
        get {
            return this.ShowAddProperty.Value;
        }
        set {
            this.ShowAddProperty.Value = value;
        }
    }
    
    public virtual bool ShowHero {
        get {
            return this.ShowHeroProperty.Value;
        }
        set {
            this.ShowHeroProperty.Value = value;
        }
    }
    
    public virtual string Nickname {
        get {
            return this.NicknameProperty.Value;
        }
        set {
            this.NicknameProperty.Value = value;
        }
    }
    
    public virtual bool AlreadyFriend {
        get {
            return this.AlreadyFriendProperty.Value;
        }
        set {
            this.AlreadyFriendProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Unlike the scalar wrappers, this returns the collection itself rather than a Value, and the
    /// setter replaces the whole collection object.
    /// </summary>
    public virtual ModelCollection<FriendHeroViewModel> ListHero {
        get {
            return _ListHero;
        }
        set {
            _ListHero = value;
        }
    }
    
    public virtual Signal<LoadRaidDeck1Command> LoadRaidDeck1 {
        get {
            return _LoadRaidDeck1;
        }
        set {
            _LoadRaidDeck1 = value;
        }
    }
    
    public virtual Signal<OpenHeroListCommand> OpenHeroList {
        get {
            return _OpenHeroList;
        }
        set {
            _OpenHeroList = value;
        }
    }
    
    public virtual Signal<AttackCommand> Attack {
        get {
            return _Attack;
        }
        set {
            _Attack = value;
        }
    }
    
    public virtual Signal<LoadDefaultDeckCommand> LoadDefaultDeck {
        get {
            return _LoadDefaultDeck;
        }
        set {
            _LoadDefaultDeck = value;
        }
    }
    
    public virtual Signal<SendHonorCommand> SendHonor {
        get {
            return _SendHonor;
        }
        set {
            _SendHonor = value;
        }
    }
    
    public virtual Signal<LoadRaidDeck2Command> LoadRaidDeck2 {
        get {
            return _LoadRaidDeck2;
        }
        set {
            _LoadRaidDeck2 = value;
        }
    }
    
    public virtual Signal<AddFriendCommand> AddFriend {
        get {
            return _AddFriend;
        }
        set {
            _AddFriend = value;
        }
    }
    
    public virtual Signal<LoadArenaDeckCommand> LoadArenaDeck {
        get {
            return _LoadArenaDeck;
        }
        set {
            _LoadArenaDeck = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first, then the signals, then the scalar properties, and ListHero last; the
    /// order of these assignments matches nothing else, since no member reads another here.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadRaidDeck1 = new Signal<LoadRaidDeck1Command>(this);
        this.OpenHeroList = new Signal<OpenHeroListCommand>(this);
        this.Attack = new Signal<AttackCommand>(this);
        this.LoadDefaultDeck = new Signal<LoadDefaultDeckCommand>(this);
        this.SendHonor = new Signal<SendHonorCommand>(this);
        this.LoadRaidDeck2 = new Signal<LoadRaidDeck2Command>(this);
        this.AddFriend = new Signal<AddFriendCommand>(this);
        this.LoadArenaDeck = new Signal<LoadArenaDeckCommand>(this);
        // Each name string equals the public wrapper's name, such as "UserId" for UserId, so the
        // two must change together.
        this._UserIdProperty = new P<long>(this, "UserId");
        this._DeckNameProperty = new P<string>(this, "DeckName");
        this._RemainSendPointTimeProperty = new P<long>(this, "RemainSendPointTime");
        this._LevelProperty = new P<int>(this, "Level");
        this._AvatarIdProperty = new P<long>(this, "AvatarId");
        this._ShowAddProperty = new P<bool>(this, "ShowAdd");
        this._ShowHeroProperty = new P<bool>(this, "ShowHero");
        this._NicknameProperty = new P<string>(this, "Nickname");
        this._AlreadyFriendProperty = new P<bool>(this, "AlreadyFriend");
        // The collection receives this as owner and "ListHero" as its name, like the scalar
        // properties.
        this._ListHero = new ModelCollection<FriendHeroViewModel>(this, "ListHero");
    }
    
    /// <summary>
    /// Each Execute method creates a new, empty command per call and publishes it with OnNext; any
    /// screen data a handler needs must come from this view model, not from the command.
    /// </summary>
    public virtual void ExecuteLoadRaidDeck1() {
        this.LoadRaidDeck1.OnNext(new LoadRaidDeck1Command());
    }
    
    public virtual void ExecuteOpenHeroList() {
        this.OpenHeroList.OnNext(new OpenHeroListCommand());
    }
    
    public virtual void ExecuteAttack() {
        this.Attack.OnNext(new AttackCommand());
    }
    
    public virtual void ExecuteLoadDefaultDeck() {
        this.LoadDefaultDeck.OnNext(new LoadDefaultDeckCommand());
    }
    
    public virtual void ExecuteSendHonor() {
        this.SendHonor.OnNext(new SendHonorCommand());
    }
    
    public virtual void ExecuteLoadRaidDeck2() {
        this.LoadRaidDeck2.OnNext(new LoadRaidDeck2Command());
    }
    
    public virtual void ExecuteAddFriend() {
        this.AddFriend.OnNext(new AddFriendCommand());
    }
    
    public virtual void ExecuteLoadArenaDeck() {
        this.LoadArenaDeck.OnNext(new LoadArenaDeckCommand());
    }
    
    /// <summary>
    /// Entries follow the base entries and mirror the signal creation order in Bind();
    /// ParameterType typeof(void) marks each command as argument-free.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadRaidDeck1", this.LoadRaidDeck1) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroList", this.OpenHeroList) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("Attack", this.Attack) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadDefaultDeck", this.LoadDefaultDeck) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SendHonor", this.SendHonor) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadRaidDeck2", this.LoadRaidDeck2) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("AddFriend", this.AddFriend) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadArenaDeck", this.LoadArenaDeck) { ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Uses the private fields directly, so overriding a virtual property getter does not change
    /// what is listed here.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._UserIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._DeckNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RemainSendPointTimeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._AvatarIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ShowAddProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ShowHeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NicknameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._AlreadyFriendProperty, false, false, false, false));
        // ListHero is the only entry with both the first and second flags set, and it is the only
        // collection among these members.
        list.Add(new ViewModelPropertyInfo(this._ListHero, true, true, false, false));
    }
}

/// <summary>
/// Extends the generated base with members that Bind(), FillCommands and FillProperties never
/// touch.
/// </summary>
public class FriendScreenViewModel : FriendScreenViewModelBase {
    
    /// <summary>
    /// Created with the parameterless constructor at field initialisation, so unlike the base
    /// properties it exists before Bind() and has no owner or name, and FillProperties never
    /// reports it.
    /// </summary>
    private P<FriendVisitResponse> _FriendDeck = new P<FriendVisitResponse>();
    
    /// <summary>
    /// A plain public string with no observable wrapper, so writing it raises no change
    /// notification to views.
    /// </summary>
    public string Description;
    
    public FriendScreenViewModel(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Setting this swaps the observable object; the FriendDeck wrapper reads the field, so it sees
    /// the new instance too.
    /// </summary>
    public virtual P<FriendVisitResponse> FriendDeckProperty {
        get {
            return _FriendDeck;
        }
        set {
            _FriendDeck = value;
        }
    }
    
    /// <summary>
    /// Reads and writes the field's Value directly instead of going through the virtual
    /// FriendDeckProperty, so an override of that property does not affect this wrapper.
    /// </summary>
    public virtual FriendVisitResponse FriendDeck {
        get {
            return _FriendDeck.Value;
        }
        set {
            _FriendDeck.Value = value;
        }
    }
}
