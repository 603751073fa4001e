/*
 * Base view for the arena leaderboard, connecting an ArenaLeaderBoardViewModel to virtual
 * handlers. InitializeViewModel seeds the model with four inspector-serialized values: the
 * empty-rank flag, the page, whether navigation is shown, and the tab. Bind then subscribes four
 * property handlers, four command handlers and an add/remove pair for the Ranks collection, each
 * behind its own _Bind flag. The Execute methods publish new command objects into the model's
 * signals with the model as Sender, some carrying an argument.
 */
using System;
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Json;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using Debug = UnityEngine.Debug;
using uFrame.Kernel;
using uFrame.Attributes;

public class ArenaLeaderBoardViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Starting value for the model's IsEmptyRank; like the other three seeds, it is hidden in the
    /// inspector but still serialized.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsEmptyRank;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public int _CurrentPage;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsShowPageNavigate;
    
    /// <summary>
    /// Unity stores this enum field by its underlying value, so reordering or removing ArenaTabType
    /// members can change what a saved scene loads into CurrentTab.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public ArenaTabType _CurrentTab;
    
    /// <summary>
    /// The flags for the four commands and for Ranks have no OnlyWhenChanged partner, because only
    /// BindProperty takes that argument.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ArenaTabChange")]
    [UnityEngine.HideInInspector()]
    public bool _BindArenaTabChange = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("IsShowPageNavigate")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsShowPageNavigate = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ChangePageIndex")]
    [UnityEngine.HideInInspector()]
    public bool _BindChangePageIndex = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentPage")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentPage = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("RefreshArenaPoolList")]
    [UnityEngine.HideInInspector()]
    public bool _BindRefreshArenaPoolList = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("IsEmptyRank")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsEmptyRank = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentTab = true;
    
    /// <summary>
    /// When false, RanksOnAdd and RanksOnRemove are never called, however the Ranks collection
    /// changes.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("Ranks")]
    [UnityEngine.HideInInspector()]
    public bool _BindRanks = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("SortArenaPoolList")]
    [UnityEngine.HideInInspector()]
    public bool _BindSortArenaPoolList = true;
    
    /// <summary>
    /// FormerlySerializedAs also loads values saved under _IsShowPageNavigateonlyWhenChanged; Bind
    /// passes this field as the last argument to BindProperty.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsShowPageNavigateonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsShowPageNavigate")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsShowPageNavigateOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentPageonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentPage")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentPageOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsEmptyRankonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsEmptyRank")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsEmptyRankOnlyWhenChanged;
    
    /// <summary>
    /// Loads values saved under _CurrentTabonlyWhenChanged as well, and controls the CurrentTab
    /// property binding.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentTabonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentTab")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentTabOnlyWhenChanged;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Must match the type that ArenaLeaderBoard and InitializeViewModel cast to.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(ArenaLeaderBoardViewModel);
        }
    }
    
    /// <summary>
    /// Null while no model is attached; throws InvalidCastException if a model of another type is
    /// attached.
    /// </summary>
    public ArenaLeaderBoardViewModel ArenaLeaderBoard {
        get {
            return ((ArenaLeaderBoardViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs the base first, then overwrites four model properties. A model that is not an
    /// ArenaLeaderBoardViewModel throws at the cast. For example, _CurrentPage 2 leaves the model
    /// on page 2 before any binding runs.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        global::ArenaLeaderBoardViewModel concreteModel = ((global::ArenaLeaderBoardViewModel)(model));
        concreteModel.IsEmptyRank = this._IsEmptyRank;
        concreteModel.CurrentPage = this._CurrentPage;
        concreteModel.IsShowPageNavigate = this._IsShowPageNavigate;
        concreteModel.CurrentTab = this._CurrentTab;
    }
    
    /// <summary>
    /// Reads the model through ArenaLeaderBoard, so a model must be attached first. Property,
    /// command and collection bindings each use their own helper.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindArenaTabChange) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.ArenaLeaderBoard.ArenaTabChange, this.ArenaTabChangeExecuted);
        }
        if (this._BindIsShowPageNavigate) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaLeaderBoard.IsShowPageNavigateProperty, this.IsShowPageNavigateChanged, this._IsShowPageNavigateOnlyWhenChanged);
        }
        if (this._BindChangePageIndex) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.ArenaLeaderBoard.ChangePageIndex, this.ChangePageIndexExecuted);
        }
        if (this._BindCurrentPage) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaLeaderBoard.CurrentPageProperty, this.CurrentPageChanged, this._CurrentPageOnlyWhenChanged);
        }
        if (this._BindRefreshArenaPoolList) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.ArenaLeaderBoard.RefreshArenaPoolList, this.RefreshArenaPoolListExecuted);
        }
        if (this._BindIsEmptyRank) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaLeaderBoard.IsEmptyRankProperty, this.IsEmptyRankChanged, this._IsEmptyRankOnlyWhenChanged);
        }
        if (this._BindCurrentTab) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ArenaLeaderBoard.CurrentTabProperty, this.CurrentTabChanged, this._CurrentTabOnlyWhenChanged);
        }
        // Collection binding: each item added to Ranks is passed to RanksOnAdd, and each removed
        // item to RanksOnRemove.
        if (this._BindRanks) {
            uFrame.MVVM.Bindings.ViewBindings.BindCollection(this, this.ArenaLeaderBoard.Ranks, this.RanksOnAdd, this.RanksOnRemove);
        }
        if (this._BindSortArenaPoolList) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.ArenaLeaderBoard.SortArenaPoolList, this.SortArenaPoolListExecuted);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses; overrides need not call the base.
    /// </summary>
    public virtual void ArenaTabChangeExecuted(ArenaTabChangeCommand command) {
    }
    
    public virtual void IsShowPageNavigateChanged(bool arg1) {
    }
    
    public virtual void ChangePageIndexExecuted(ChangePageIndexCommand command) {
    }
    
    public virtual void CurrentPageChanged(int arg1) {
    }
    
    public virtual void RefreshArenaPoolListExecuted(RefreshArenaPoolListCommand command) {
    }
    
    public virtual void IsEmptyRankChanged(bool arg1) {
    }
    
    public virtual void CurrentTabChanged(ArenaTabType arg1) {
    }
    
    /// <summary>
    /// Receives a UserInfoCommonItemViewModel, the same item type that the battle header uses for
    /// its two players.
    /// </summary>
    public virtual void RanksOnAdd(UserInfoCommonItemViewModel arg1) {
    }
    
    public virtual void RanksOnRemove(UserInfoCommonItemViewModel arg1) {
    }
    
    public virtual void SortArenaPoolListExecuted(SortArenaPoolListCommand command) {
    }
    
    /// <summary>
    /// Sends InitCommonModel; this class binds no handler to that signal.
    /// </summary>
    public virtual void ExecuteInitCommonModel() {
        this.ArenaLeaderBoard.InitCommonModel.OnNext(new InitCommonModelCommand() {
                    Sender = this.ArenaLeaderBoard});
    }
    
    /// <summary>
    /// The parameterless overloads leave Argument at its default value; otherwise they match the
    /// overloads that take an argument.
    /// </summary>
    public virtual void ExecuteArenaTabChange() {
        this.ArenaLeaderBoard.ArenaTabChange.OnNext(new ArenaTabChangeCommand() {
                    Sender = this.ArenaLeaderBoard});
    }
    
    public virtual void ExecuteRefreshArenaPoolList() {
        this.ArenaLeaderBoard.RefreshArenaPoolList.OnNext(new RefreshArenaPoolListCommand() {
                    Sender = this.ArenaLeaderBoard});
    }
    
    /// <summary>
    /// Targets OnChangePageIndex, which is a different signal from ChangePageIndex; only
    /// ChangePageIndex is bound here, to ChangePageIndexExecuted.
    /// </summary>
    public virtual void ExecuteOnChangePageIndex() {
        this.ArenaLeaderBoard.OnChangePageIndex.OnNext(new OnChangePageIndexCommand() {
                    Sender = this.ArenaLeaderBoard});
    }
    
    public virtual void ExecuteChangePageIndex() {
        this.ArenaLeaderBoard.ChangePageIndex.OnNext(new ChangePageIndexCommand() {
                    Sender = this.ArenaLeaderBoard});
    }
    
    public virtual void ExecuteSortArenaPoolList() {
        this.ArenaLeaderBoard.SortArenaPoolList.OnNext(new SortArenaPoolListCommand() {
                    Sender = this.ArenaLeaderBoard});
    }
    
    /// <summary>
    /// Carries the tab. When _BindArenaTabChange is true, ArenaTabChangeExecuted receives the
    /// command; this class itself never writes CurrentTab here.
    /// </summary>
    public virtual void ExecuteArenaTabChange(ArenaTabType arg) {
        this.ArenaLeaderBoard.ArenaTabChange.OnNext(new ArenaTabChangeCommand() {
                    Sender = this.ArenaLeaderBoard,
                    Argument = arg});
    }
    
    /// <summary>
    /// Carries the page number; for example, ExecuteChangePageIndex(3) sends a
    /// ChangePageIndexCommand with Argument 3, which ChangePageIndexExecuted receives when bound.
    /// </summary>
    public virtual void ExecuteChangePageIndex(int arg) {
        this.ArenaLeaderBoard.ChangePageIndex.OnNext(new ChangePageIndexCommand() {
                    Sender = this.ArenaLeaderBoard,
                    Argument = arg});
    }
}
