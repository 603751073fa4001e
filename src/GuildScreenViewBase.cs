/*
 * Connects a Unity scene object to a guild screen view model through uFrame MVVM. Serialized
 * fields play two roles: some seed sixteen view model properties in InitializeViewModel, and the
 * rest hold, for each binding, an on/off toggle plus settings such as a parent Transform or a flag
 * for BindProperty. Bind runs after base.Bind and wires each enabled toggle to one of three
 * things: a property handler, an input field link or a collection of child views, each calling the
 * virtual hooks declared lower down. The Execute methods push a command whose Sender is the bound
 * view model onto the matching command stream. GuildScreen casts ViewModelObject, so Bind and
 * every Execute method need a GuildScreenViewModel already attached.
 */
using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.MVVM.Attributes;

/// <summary>
/// Meant as a base for a concrete view. Every change and add/remove hook here is empty, and every
/// CreateView method only calls InstantiateView, so screen behaviour comes from overriding them in
/// a subclass. The fields, InitializeViewModel and the Bind wiring stay shared.
/// </summary>
public class GuildScreenViewBase : uFrame.MVVM.Views.ViewBase  {
    
    /// <summary>
    /// Forwarded as the last argument of BindProperty for Icon. FormerlySerializedAs keeps values
    /// saved under the older lower-case name, so renaming this field again without keeping that
    /// attribute would drop settings already stored in scenes and prefabs.
    /// </summary>
    [UFGroup("Icon")]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IcononlyWhenChanged")]
    [UnityEngine.HideInInspector]
    protected bool _IconOnlyWhenChanged;
    
    /// <summary>
    /// Every _Bind toggle starts true, so each binding in Bind is active unless it is switched off
    /// on the component. Its UFToggleGroup label matches the UFGroup label of the settings fields
    /// that belong to it.
    /// </summary>
    [UFToggleGroup("Icon")]
    [UnityEngine.HideInInspector]
    public bool _BindIcon = true;
    
    /// <summary>
    /// Fields in the View Model Properties group hold only starting values. InitializeViewModel
    /// copies them into a new view model, and nothing in this class writes view model changes back
    /// into them.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public GuildScreenStatus _GuildScreenStatus;
    
    /// <summary>
    /// Seeded into the view model like the others, but Bind has no toggle or binding for
    /// OnLoadScreen, so this view runs no hook when it changes.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public bool _OnLoadScreen;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public string _About;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public GuildInfo _GuildInfo;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public bool _IsNewbie;
    
    /// <summary>
    /// _CreateGuildIcon and _Icon are long, matching the long parameter of CreateGuildIconChanged
    /// and IconChanged.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public long _CreateGuildIcon;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public long _Icon;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public int _RequestInCount;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public bool _PopupSelectIconVisible;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public string _Notice;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public int _MemberCount;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public string _SearchGuildName;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public string _CreateGuildName;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public string _CreateGuildAbout;
    
    /// <summary>
    /// Typed as GuildMember, the same type MemberInfoChanged receives once the MemberInfo binding
    /// is active.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public GuildMember _MemberInfo;
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public int _RequestOutCount;
    
    /// <summary>
    /// Gates only the link between _CreateGuildAboutInput and CreateGuildAbout. Unlike
    /// CreateGuildName, this property gets no change handler in Bind.
    /// </summary>
    [UFToggleGroup("CreateGuildAbout")]
    [UnityEngine.HideInInspector]
    public bool _BindCreateGuildAbout = true;
    
    [UFGroup("CreateGuildAbout")]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CreateGuildAboutinput")]
    [UnityEngine.HideInInspector]
    protected UnityEngine.UI.InputField _CreateGuildAboutInput;
    
    [UFToggleGroup("ListHistory")]
    [UnityEngine.HideInInspector]
    public bool _BindListHistory = true;
    
    /// <summary>
    /// Passed to BindToViewCollection as the parent for ListHistory row views. Each list binding
    /// below has the same parent and view-first pair under its own group.
    /// </summary>
    [UFGroup("ListHistory")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListHistoryparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListHistoryParent;
    
    /// <summary>
    /// Forwarded unchanged as the final argument of BindToViewCollection for ListHistory; nothing
    /// else in this class reads it.
    /// </summary>
    [UFGroup("ListHistory")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListHistoryviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListHistoryViewFirst;
    
    [UFToggleGroup("CreateGuildIcon")]
    [UnityEngine.HideInInspector]
    public bool _BindCreateGuildIcon = true;
    
    [UFGroup("CreateGuildIcon")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CreateGuildIcononlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _CreateGuildIconOnlyWhenChanged;
    
    [UFToggleGroup("SearchGuildName")]
    [UnityEngine.HideInInspector]
    public bool _BindSearchGuildName = true;
    
    /// <summary>
    /// Linked to SearchGuildName by BindInputFieldToProperty. The search command built in
    /// ExecuteSearchGuild carries only its Sender, so the typed text is held in SearchGuildName on
    /// that same view model.
    /// </summary>
    [UFGroup("SearchGuildName")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SearchGuildNameinput")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.UI.InputField _SearchGuildNameInput;
    
    [UFToggleGroup("About")]
    [UnityEngine.HideInInspector]
    public bool _BindAbout = true;
    
    [UFGroup("About")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Aboutinput")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.UI.InputField _AboutInput;
    
    [UFToggleGroup("RequestInCount")]
    [UnityEngine.HideInInspector]
    public bool _BindRequestInCount = true;
    
    [UFGroup("RequestInCount")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RequestInCountonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _RequestInCountOnlyWhenChanged;
    
    [UFToggleGroup("ListCheckIn")]
    [UnityEngine.HideInInspector]
    public bool _BindListCheckIn = true;
    
    /// <summary>
    /// Parent Transform handed to the ListCheckIn view collection binding; it is used only when
    /// _BindListCheckIn is on.
    /// </summary>
    [UFGroup("ListCheckIn")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListCheckInparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListCheckInParent;
    
    [UFGroup("ListCheckIn")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListCheckInviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListCheckInViewFirst;
    
    /// <summary>
    /// This one toggle drives two MemberList bindings in Bind. One is a view collection under
    /// _MemberListParent with MemberListAdded/Removed. The other is a plain collection binding that
    /// calls MemberListOnAdd and MemberListOnRemove.
    /// </summary>
    [UFToggleGroup("MemberList")]
    [UnityEngine.HideInInspector]
    public bool _BindMemberList = true;
    
    [UFGroup("MemberList")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MemberListparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _MemberListParent;
    
    [UFGroup("MemberList")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MemberListviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _MemberListViewFirst;
    
    /// <summary>
    /// Gates both the input field link and the CreateGuildNameChanged handler, so turning it off
    /// removes both at once.
    /// </summary>
    [UFToggleGroup("CreateGuildName")]
    [UnityEngine.HideInInspector]
    public bool _BindCreateGuildName = true;
    
    [UFGroup("CreateGuildName")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CreateGuildNameinput")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.UI.InputField _CreateGuildNameInput;
    
    [UFToggleGroup("GuildInfo")]
    [UnityEngine.HideInInspector]
    public bool _BindGuildInfo = true;
    
    /// <summary>
    /// Forwarded to BindProperty for GuildInfo together with GuildInfoChanged.
    /// </summary>
    [UFGroup("GuildInfo")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GuildInfoonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _GuildInfoOnlyWhenChanged;
    
    /// <summary>
    /// Belongs to the CreateGuildName group although it is declared apart from that group's input
    /// field. It is forwarded to the BindProperty call for CreateGuildNameChanged.
    /// </summary>
    [UFGroup("CreateGuildName")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CreateGuildNameonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _CreateGuildNameOnlyWhenChanged;
    
    /// <summary>
    /// ListCastleRush, ListGuildWar, ListCheckIn, MemberList and ListRequestIn all bind
    /// GuildMemberRowViewModel rows, each with its own parent and hooks.
    /// </summary>
    [UFToggleGroup("ListCastleRush")]
    [UnityEngine.HideInInspector]
    public bool _BindListCastleRush = true;
    
    [UFGroup("ListCastleRush")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListCastleRushparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListCastleRushParent;
    
    [UFGroup("ListCastleRush")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListCastleRushviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListCastleRushViewFirst;
    
    [UFToggleGroup("ListRequestOut")]
    [UnityEngine.HideInInspector]
    public bool _BindListRequestOut = true;
    
    [UFGroup("ListRequestOut")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRequestOutparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListRequestOutParent;
    
    [UFGroup("ListRequestOut")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRequestOutviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListRequestOutViewFirst;
    
    [UFToggleGroup("IsNewbie")]
    [UnityEngine.HideInInspector]
    public bool _BindIsNewbie = true;
    
    [UFGroup("IsNewbie")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsNewbieonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _IsNewbieOnlyWhenChanged;
    
    [UFToggleGroup("ListGuildWar")]
    [UnityEngine.HideInInspector]
    public bool _BindListGuildWar = true;
    
    [UFGroup("ListGuildWar")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListGuildWarparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListGuildWarParent;
    
    [UFGroup("ListGuildWar")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListGuildWarviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListGuildWarViewFirst;
    
    /// <summary>
    /// Icon choices are SelectIconItemViewModel rows, bound separately from PopupSelectIconVisible
    /// and from the show and hide popup commands.
    /// </summary>
    [UFToggleGroup("ListSelectIcon")]
    [UnityEngine.HideInInspector]
    public bool _BindListSelectIcon = true;
    
    [UFGroup("ListSelectIcon")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListSelectIconparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListSelectIconParent;
    
    [UFGroup("ListSelectIcon")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListSelectIconviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListSelectIconViewFirst;
    
    /// <summary>
    /// Linked to Notice by BindInputFieldToProperty; Notice has no change handler of its own.
    /// </summary>
    [UFToggleGroup("Notice")]
    [UnityEngine.HideInInspector]
    public bool _BindNotice = true;
    
    [UFGroup("Notice")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Noticeinput")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.UI.InputField _NoticeInput;
    
    [UFToggleGroup("MemberInfo")]
    [UnityEngine.HideInInspector]
    public bool _BindMemberInfo = true;
    
    [UFGroup("MemberInfo")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MemberInfoonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _MemberInfoOnlyWhenChanged;
    
    [UFToggleGroup("RequestOutCount")]
    [UnityEngine.HideInInspector]
    public bool _BindRequestOutCount = true;
    
    [UFGroup("RequestOutCount")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RequestOutCountonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _RequestOutCountOnlyWhenChanged;
    
    /// <summary>
    /// Forwarded to BindProperty so that GuildScreenStatusChanged receives the status value, which
    /// InitializeViewModel first seeds from _GuildScreenStatus.
    /// </summary>
    [UFToggleGroup("GuildScreenStatus")]
    [UnityEngine.HideInInspector]
    public bool _BindGuildScreenStatus = true;
    
    [UFGroup("GuildScreenStatus")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GuildScreenStatusonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _GuildScreenStatusOnlyWhenChanged;
    
    [UFToggleGroup("PopupSelectIconVisible")]
    [UnityEngine.HideInInspector]
    public bool _BindPopupSelectIconVisible = true;
    
    [UFGroup("PopupSelectIconVisible")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PopupSelectIconVisibleonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _PopupSelectIconVisibleOnlyWhenChanged;
    
    /// <summary>
    /// Like MemberList, this toggle enables two bindings. One is a plain collection binding to
    /// ListRequestInOnAdd/OnRemove, made early in Bind. The other is a view collection under
    /// _ListRequestInParent, made near the end.
    /// </summary>
    [UFToggleGroup("ListRequestIn")]
    [UnityEngine.HideInInspector]
    public bool _BindListRequestIn = true;
    
    [UFGroup("ListRequestIn")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRequestInparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _ListRequestInParent;
    
    [UFGroup("ListRequestIn")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRequestInviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _ListRequestInViewFirst;
    
    /// <summary>
    /// SearchList and ListRequestOut both bind GuildSearchRowViewModel rows, but through separate
    /// parents and hooks.
    /// </summary>
    [UFToggleGroup("SearchList")]
    [UnityEngine.HideInInspector]
    public bool _BindSearchList = true;
    
    [UFGroup("SearchList")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SearchListparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected UnityEngine.Transform _SearchListParent;
    
    [UFGroup("SearchList")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SearchListviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _SearchListViewFirst;
    
    [UFToggleGroup("MemberCount")]
    [UnityEngine.HideInInspector]
    public bool _BindMemberCount = true;
    
    [UFGroup("MemberCount")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MemberCountonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _MemberCountOnlyWhenChanged;
    
    /// <summary>
    /// Returns the base identifier unchanged. A subclass overrides this when it needs a different
    /// value.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Declares the view model type this view expects. GuildScreen, InitializeViewModel and Bind
    /// all cast or read through this same type, so they must stay in step with it.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(GuildScreenViewModel);
        }
    }
    
    /// <summary>
    /// Direct cast of ViewModelObject. A view model of another type throws InvalidCastException. A
    /// null ViewModelObject yields null, which fails on the first member access in Bind or an
    /// Execute method.
    /// </summary>
    public GuildScreenViewModel GuildScreen {
        get {
            return ((GuildScreenViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Seeds a new view model from the serialized fields. base.InitializeViewModel runs first, so
    /// any value it gives these sixteen properties is overwritten here. Collections such as
    /// MemberList and SearchList are left as they are. Example: with _MemberCount at 12 and
    /// _GuildScreenStatus set on the component, the view model starts with MemberCount 12 and that
    /// status.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // The cast assumes a GuildScreenViewModel arrives, as ViewModelType declares; any other
        // type throws here before a single property is copied.
        var concreteModel = ((GuildScreenViewModel)(model));
        concreteModel.GuildScreenStatus = this._GuildScreenStatus;
        concreteModel.OnLoadScreen = this._OnLoadScreen;
        concreteModel.About = this._About;
        concreteModel.GuildInfo = this._GuildInfo;
        concreteModel.IsNewbie = this._IsNewbie;
        concreteModel.CreateGuildIcon = this._CreateGuildIcon;
        concreteModel.Icon = this._Icon;
        concreteModel.RequestInCount = this._RequestInCount;
        concreteModel.PopupSelectIconVisible = this._PopupSelectIconVisible;
        concreteModel.Notice = this._Notice;
        concreteModel.MemberCount = this._MemberCount;
        concreteModel.SearchGuildName = this._SearchGuildName;
        concreteModel.CreateGuildName = this._CreateGuildName;
        concreteModel.CreateGuildAbout = this._CreateGuildAbout;
        concreteModel.MemberInfo = this._MemberInfo;
        concreteModel.RequestOutCount = this._RequestOutCount;
    }
    
    /// <summary>
    /// Wires every enabled binding after base.Bind. Each block checks its own _Bind toggle, so a
    /// disabled binding leaves its hooks uncalled even if a subclass overrides them. Every block
    /// reads this.GuildScreen, so a view model must be attached before this runs. Bindings are made
    /// in the order written, which puts the two ListRequestIn bindings at opposite ends.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Icon changes go to IconChanged; _IconOnlyWhenChanged is forwarded as the last argument
        // of BindProperty.
        if (this._BindIcon) {
            ViewBindings.BindProperty(this, this.GuildScreen.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
        }
        if (this._BindCreateGuildAbout) {
            // Connects the text box to CreateGuildAbout through BindInputFieldToProperty, with no
            // change handler in this class.
            this.BindInputFieldToProperty(this._CreateGuildAboutInput, this.GuildScreen.CreateGuildAboutProperty);
        }
        if (this._BindListHistory) {
            // Each ListHistory row is a GuildHistoryRowViewModel. Its view comes from
            // ListHistoryCreateView, with _ListHistoryParent as parent, and
            // ListHistoryAdded/ListHistoryRemoved are called with that view.
            ViewBindings.BindToViewCollection<GuildHistoryRowViewModel>(this, this.GuildScreen.ListHistory, this.ListHistoryCreateView, this.ListHistoryAdded, this.ListHistoryRemoved, this._ListHistoryParent, this._ListHistoryViewFirst);
        }
        if (this._BindCreateGuildIcon) {
            ViewBindings.BindProperty(this, this.GuildScreen.CreateGuildIconProperty, this.CreateGuildIconChanged, this._CreateGuildIconOnlyWhenChanged);
        }
        if (this._BindSearchGuildName) {
            this.BindInputFieldToProperty(this._SearchGuildNameInput, this.GuildScreen.SearchGuildNameProperty);
        }
        if (this._BindAbout) {
            this.BindInputFieldToProperty(this._AboutInput, this.GuildScreen.AboutProperty);
        }
        if (this._BindListRequestIn) {
            // Plain collection binding: ListRequestInOnAdd and ListRequestInOnRemove receive the
            // row view models themselves, not views. The same toggle adds a view collection
            // binding for this list further down.
            ViewBindings.BindCollection<GuildMemberRowViewModel>(this, this.GuildScreen.ListRequestIn, this.ListRequestInOnAdd, this.ListRequestInOnRemove);
        }
        if (this._BindRequestInCount) {
            ViewBindings.BindProperty(this, this.GuildScreen.RequestInCountProperty, this.RequestInCountChanged, this._RequestInCountOnlyWhenChanged);
        }
        if (this._BindListCheckIn) {
            ViewBindings.BindToViewCollection<GuildMemberRowViewModel>(this, this.GuildScreen.ListCheckIn, this.ListCheckInCreateView, this.ListCheckInAdded, this.ListCheckInRemoved, this._ListCheckInParent, this._ListCheckInViewFirst);
        }
        // First of two MemberList bindings under _BindMemberList. This one builds row views
        // through MemberListCreateView.
        if (this._BindMemberList) {
            ViewBindings.BindToViewCollection<GuildMemberRowViewModel>(this, this.GuildScreen.MemberList, this.MemberListCreateView, this.MemberListAdded, this.MemberListRemoved, this._MemberListParent, this._MemberListViewFirst);
        }
        if (this._BindCreateGuildName) {
            this.BindInputFieldToProperty(this._CreateGuildNameInput, this.GuildScreen.CreateGuildNameProperty);
        }
        if (this._BindGuildInfo) {
            ViewBindings.BindProperty(this, this.GuildScreen.GuildInfoProperty, this.GuildInfoChanged, this._GuildInfoOnlyWhenChanged);
        }
        // Second use of _BindCreateGuildName. After the input field link above, changes to
        // CreateGuildName also reach CreateGuildNameChanged.
        if (this._BindCreateGuildName) {
            ViewBindings.BindProperty(this, this.GuildScreen.CreateGuildNameProperty, this.CreateGuildNameChanged, this._CreateGuildNameOnlyWhenChanged);
        }
        if (this._BindListCastleRush) {
            ViewBindings.BindToViewCollection<GuildMemberRowViewModel>(this, this.GuildScreen.ListCastleRush, this.ListCastleRushCreateView, this.ListCastleRushAdded, this.ListCastleRushRemoved, this._ListCastleRushParent, this._ListCastleRushViewFirst);
        }
        if (this._BindListRequestOut) {
            // ListRequestOut rows are GuildSearchRowViewModel, like SearchList, while the
            // member-style lists use GuildMemberRowViewModel.
            ViewBindings.BindToViewCollection<GuildSearchRowViewModel>(this, this.GuildScreen.ListRequestOut, this.ListRequestOutCreateView, this.ListRequestOutAdded, this.ListRequestOutRemoved, this._ListRequestOutParent, this._ListRequestOutViewFirst);
        }
        // Second MemberList binding. It hands the row view models to MemberListOnAdd/OnRemove in
        // addition to the view hooks bound above.
        if (this._BindMemberList) {
            ViewBindings.BindCollection<GuildMemberRowViewModel>(this, this.GuildScreen.MemberList, this.MemberListOnAdd, this.MemberListOnRemove);
        }
        if (this._BindIsNewbie) {
            ViewBindings.BindProperty(this, this.GuildScreen.IsNewbieProperty, this.IsNewbieChanged, this._IsNewbieOnlyWhenChanged);
        }
        if (this._BindListGuildWar) {
            ViewBindings.BindToViewCollection<GuildMemberRowViewModel>(this, this.GuildScreen.ListGuildWar, this.ListGuildWarCreateView, this.ListGuildWarAdded, this.ListGuildWarRemoved, this._ListGuildWarParent, this._ListGuildWarViewFirst);
        }
        if (this._BindListSelectIcon) {
            // Icon choice rows go through ListSelectIconCreateView, under _ListSelectIconParent.
            ViewBindings.BindToViewCollection<SelectIconItemViewModel>(this, this.GuildScreen.ListSelectIcon, this.ListSelectIconCreateView, this.ListSelectIconAdded, this.ListSelectIconRemoved, this._ListSelectIconParent, this._ListSelectIconViewFirst);
        }
        if (this._BindNotice) {
            this.BindInputFieldToProperty(this._NoticeInput, this.GuildScreen.NoticeProperty);
        }
        if (this._BindMemberInfo) {
            ViewBindings.BindProperty(this, this.GuildScreen.MemberInfoProperty, this.MemberInfoChanged, this._MemberInfoOnlyWhenChanged);
        }
        if (this._BindRequestOutCount) {
            ViewBindings.BindProperty(this, this.GuildScreen.RequestOutCountProperty, this.RequestOutCountChanged, this._RequestOutCountOnlyWhenChanged);
        }
        if (this._BindGuildScreenStatus) {
            ViewBindings.BindProperty(this, this.GuildScreen.GuildScreenStatusProperty, this.GuildScreenStatusChanged, this._GuildScreenStatusOnlyWhenChanged);
        }
        if (this._BindPopupSelectIconVisible) {
            ViewBindings.BindProperty(this, this.GuildScreen.PopupSelectIconVisibleProperty, this.PopupSelectIconVisibleChanged, this._PopupSelectIconVisibleOnlyWhenChanged);
        }
        // View collection half of the ListRequestIn pair; the plain collection half was bound
        // earlier under the same toggle.
        if (this._BindListRequestIn) {
            ViewBindings.BindToViewCollection<GuildMemberRowViewModel>(this, this.GuildScreen.ListRequestIn, this.ListRequestInCreateView, this.ListRequestInAdded, this.ListRequestInRemoved, this._ListRequestInParent, this._ListRequestInViewFirst);
        }
        if (this._BindSearchList) {
            ViewBindings.BindToViewCollection<GuildSearchRowViewModel>(this, this.GuildScreen.SearchList, this.SearchListCreateView, this.SearchListAdded, this.SearchListRemoved, this._SearchListParent, this._SearchListViewFirst);
        }
        if (this._BindMemberCount) {
            ViewBindings.BindProperty(this, this.GuildScreen.MemberCountProperty, this.MemberCountChanged, this._MemberCountOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Change hooks receive the new property value and are empty here. This one gets the long value
    /// carried by IconProperty.
    /// </summary>
    public virtual void IconChanged(long arg1) {
    }
    
    /// <summary>
    /// Default row view factory: InstantiateView builds a view for the given row view model. Every
    /// CreateView method in this class does the same, so overriding one is how a single list gets a
    /// different view.
    /// </summary>
    public virtual ViewBase ListHistoryCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Called with each row view added for ListHistory; empty until overridden.
    /// </summary>
    public virtual void ListHistoryAdded(ViewBase view) {
    }
    
    public virtual void ListHistoryRemoved(ViewBase view) {
    }
    
    public virtual void CreateGuildIconChanged(long arg1) {
    }
    
    /// <summary>
    /// Receives the row view model directly. It pairs with ListRequestInAdded, which receives the
    /// view built for a row of the same collection.
    /// </summary>
    public virtual void ListRequestInOnAdd(GuildMemberRowViewModel arg1) {
    }
    
    public virtual void ListRequestInOnRemove(GuildMemberRowViewModel arg1) {
    }
    
    public virtual void RequestInCountChanged(int arg1) {
    }
    
    public virtual ViewBase ListCheckInCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListCheckInAdded(ViewBase view) {
    }
    
    public virtual void ListCheckInRemoved(ViewBase view) {
    }
    
    public virtual ViewBase MemberListCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void MemberListAdded(ViewBase view) {
    }
    
    public virtual void MemberListRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Receives the whole GuildInfo object from GuildInfoProperty.
    /// </summary>
    public virtual void GuildInfoChanged(GuildInfo arg1) {
    }
    
    public virtual void CreateGuildNameChanged(string arg1) {
    }
    
    public virtual ViewBase ListCastleRushCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListCastleRushAdded(ViewBase view) {
    }
    
    public virtual void ListCastleRushRemoved(ViewBase view) {
    }
    
    public virtual ViewBase ListRequestOutCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListRequestOutAdded(ViewBase view) {
    }
    
    public virtual void ListRequestOutRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Plain collection hook for MemberList. When _BindMemberList is on, both this and the
    /// MemberListAdded view hook are bound.
    /// </summary>
    public virtual void MemberListOnAdd(GuildMemberRowViewModel arg1) {
    }
    
    public virtual void MemberListOnRemove(GuildMemberRowViewModel arg1) {
    }
    
    public virtual void IsNewbieChanged(bool arg1) {
    }
    
    public virtual ViewBase ListGuildWarCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListGuildWarAdded(ViewBase view) {
    }
    
    public virtual void ListGuildWarRemoved(ViewBase view) {
    }
    
    public virtual ViewBase ListSelectIconCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListSelectIconAdded(ViewBase view) {
    }
    
    public virtual void ListSelectIconRemoved(ViewBase view) {
    }
    
    public virtual void MemberInfoChanged(GuildMember arg1) {
    }
    
    public virtual void RequestOutCountChanged(int arg1) {
    }
    
    /// <summary>
    /// Receives the GuildScreenStatus value from GuildScreenStatusProperty; empty here.
    /// </summary>
    public virtual void GuildScreenStatusChanged(GuildScreenStatus arg1) {
    }
    
    /// <summary>
    /// Receives the bool from PopupSelectIconVisibleProperty, which InitializeViewModel seeds from
    /// _PopupSelectIconVisible.
    /// </summary>
    public virtual void PopupSelectIconVisibleChanged(bool arg1) {
    }
    
    public virtual ViewBase ListRequestInCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ListRequestInAdded(ViewBase view) {
    }
    
    public virtual void ListRequestInRemoved(ViewBase view) {
    }
    
    public virtual ViewBase SearchListCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void SearchListAdded(ViewBase view) {
    }
    
    public virtual void SearchListRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Receives the int MemberCount. With _MemberCount at 12 in the inspector, the view model
    /// starts at 12.
    /// </summary>
    public virtual void MemberCountChanged(int arg1) {
    }
    
    /// <summary>
    /// Each Execute method builds a fresh command, sets only Sender to the bound view model, and
    /// passes it to OnNext on the matching command stream of GuildScreen. Inputs such as the search
    /// text are not copied into the command; SearchGuildName is reachable through the Sender.
    /// </summary>
    public virtual void ExecuteSearchGuild() {
        this.GuildScreen.SearchGuild.OnNext(new SearchGuildCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// GuildDelegate and UpdateDelegate are separate streams with separate command types, though
    /// both are built the same way.
    /// </summary>
    public virtual void ExecuteGuildDelegate() {
        this.GuildScreen.GuildDelegate.OnNext(new GuildDelegateCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteCheckIn() {
        this.GuildScreen.CheckIn.OnNext(new CheckInCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListGuildWar() {
        this.GuildScreen.LoadListGuildWar.OnNext(new LoadListGuildWarCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Sends GuildDeleteCommand with only the Sender; there is no confirmation step in this method.
    /// </summary>
    public virtual void ExecuteGuildDelete() {
        this.GuildScreen.GuildDelete.OnNext(new GuildDeleteCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteCancelRequest() {
        this.GuildScreen.CancelRequest.OnNext(new CancelRequestCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteShowNewbiePopup() {
        this.GuildScreen.ShowNewbiePopup.OnNext(new ShowNewbiePopupCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Nothing here guards against repeats, so two calls push two LeaveGuildCommand instances.
    /// </summary>
    public virtual void ExecuteLeaveGuild() {
        this.GuildScreen.LeaveGuild.OnNext(new LeaveGuildCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteCheckShowGuildNewbie() {
        this.GuildScreen.CheckShowGuildNewbie.OnNext(new CheckShowGuildNewbieCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteGetGuildScreenStatus() {
        this.GuildScreen.GetGuildScreenStatus.OnNext(new GetGuildScreenStatusCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteAutoJoinGuild() {
        this.GuildScreen.AutoJoinGuild.OnNext(new AutoJoinGuildCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteShowPopupSelectIcon() {
        this.GuildScreen.ShowPopupSelectIcon.OnNext(new ShowPopupSelectIconCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteResignSubLeader() {
        this.GuildScreen.ResignSubLeader.OnNext(new ResignSubLeaderCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteGuildHistory() {
        this.GuildScreen.GuildHistory.OnNext(new GuildHistoryCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// The ascending and descending sorts for check-in and login are four separate commands; this
    /// class keeps no record of which was sent last.
    /// </summary>
    public virtual void ExecuteSortCheckInDescending() {
        this.GuildScreen.SortCheckInDescending.OnNext(new SortCheckInDescendingCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// CreateGuildName, CreateGuildAbout and CreateGuildIcon are kept on the Sender view model
    /// through their bindings; the command itself carries none of them.
    /// </summary>
    public virtual void ExecuteCreateGuild() {
        this.GuildScreen.CreateGuild.OnNext(new CreateGuildCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListIcon() {
        this.GuildScreen.LoadListIcon.OnNext(new LoadListIconCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteCheckNotification() {
        this.GuildScreen.CheckNotification.OnNext(new CheckNotificationCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteShowReward() {
        this.GuildScreen.ShowReward.OnNext(new ShowRewardCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListCastleRush() {
        this.GuildScreen.LoadListCastleRush.OnNext(new LoadListCastleRushCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteSortLoginDescending() {
        this.GuildScreen.SortLoginDescending.OnNext(new SortLoginDescendingCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteCollectReward() {
        this.GuildScreen.CollectReward.OnNext(new CollectRewardCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Sends LoadMemberListCommand only. Rows reaching MemberList then pass through both MemberList
    /// bindings set up in Bind.
    /// </summary>
    public virtual void ExecuteLoadMemberList() {
        this.GuildScreen.LoadMemberList.OnNext(new LoadMemberListCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// The notice text typed into _NoticeInput is held in Notice on the Sender, not in the command.
    /// </summary>
    public virtual void ExecuteUpdateNotice() {
        this.GuildScreen.UpdateNotice.OnNext(new UpdateNoticeCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// The text from _AboutInput is held in About on the Sender; UpdateAboutCommand carries only
    /// the Sender.
    /// </summary>
    public virtual void ExecuteUpdateAbout() {
        this.GuildScreen.UpdateAbout.OnNext(new UpdateAboutCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListCheckIn() {
        this.GuildScreen.LoadListCheckIn.OnNext(new LoadListCheckInCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteRefuseRequest() {
        this.GuildScreen.RefuseRequest.OnNext(new RefuseRequestCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListRequestOut() {
        this.GuildScreen.LoadListRequestOut.OnNext(new LoadListRequestOutCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteAcceptIcon() {
        this.GuildScreen.AcceptIcon.OnNext(new AcceptIconCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteGuildLevelUp() {
        this.GuildScreen.GuildLevelUp.OnNext(new GuildLevelUpCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteUpdateAutoAccept() {
        this.GuildScreen.UpdateAutoAccept.OnNext(new UpdateAutoAcceptCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteOpenCastleRush() {
        this.GuildScreen.OpenCastleRush.OnNext(new OpenCastleRushCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteUpdateDelegate() {
        this.GuildScreen.UpdateDelegate.OnNext(new UpdateDelegateCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Sends CheckGuildNameCommand with no name in it; this method does not read or check any text
    /// before sending.
    /// </summary>
    public virtual void ExecuteCheckGuildName() {
        this.GuildScreen.CheckGuildName.OnNext(new CheckGuildNameCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteSortLoginAscending() {
        this.GuildScreen.SortLoginAscending.OnNext(new SortLoginAscendingCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteResetRequestOut() {
        this.GuildScreen.ResetRequestOut.OnNext(new ResetRequestOutCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListHistory() {
        this.GuildScreen.LoadListHistory.OnNext(new LoadListHistoryCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Sends SelectCreateIconCommand with only the Sender. CreateGuildIcon, reported through
    /// CreateGuildIconChanged, is the property that holds the chosen create icon.
    /// </summary>
    public virtual void ExecuteSelectCreateIcon() {
        this.GuildScreen.SelectCreateIcon.OnNext(new SelectCreateIconCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteLoadListRequestIn() {
        this.GuildScreen.LoadListRequestIn.OnNext(new LoadListRequestInCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    public virtual void ExecuteSortCheckInAscending() {
        this.GuildScreen.SortCheckInAscending.OnNext(new SortCheckInAscendingCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Sends UpdateIconCommand only. Icon changes reach IconChanged through the Icon binding, not
    /// through this method.
    /// </summary>
    public virtual void ExecuteUpdateIcon() {
        this.GuildScreen.UpdateIcon.OnNext(new UpdateIconCommand() {
            Sender = this.GuildScreen,
        });
    }
    
    /// <summary>
    /// Hiding the icon popup goes through a command rather than through the view setting
    /// PopupSelectIconVisible itself.
    /// </summary>
    public virtual void ExecuteHidePopupSelectIcon() {
        this.GuildScreen.HidePopupSelectIcon.OnNext(new HidePopupSelectIconCommand() {
            Sender = this.GuildScreen,
        });
    }
}
