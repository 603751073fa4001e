/*
 * InitializeViewModel copies inspector-set initial values into a fresh ArenaViewModel. Bind then
 * connects each model property, the RankList collection and each command to an empty virtual hook,
 * one binding per _Bind toggle. The Execute methods go the other way: each builds a command with
 * Sender set to Arena and pushes it through the matching command's OnNext. ArenaControllerBase's
 * handlers read that Sender back as the view model. Every hook and Execute method is virtual, so
 * ArenaView overrides only the ones it needs, such as the RankList add and remove hooks.
 */
using System;
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

/// <summary>
/// Base view for the arena screen: its properties, its RankList of UserInfoCommonItemViewModel rows
/// and its commands, each bound to a virtual hook that a derived view overrides.
/// </summary>
public class ArenaViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// This is the initial value for the model's IsEmptyRank. InitializeViewModel copies it once,
    /// and nothing here writes it back when the model changes. The same holds for the other View
    /// Model Properties fields below.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsEmptyRank;
    
    /// <summary>
    /// This is a view, not a view model. InitializeViewModel fetches the view model behind it, and
    /// a view whose model is not a HeroAnimationViewModel gives null.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _HeroLeader;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsDoubleExp;
    
    /// <summary>
    /// This is the initial CurrentPage as set in the inspector, passed into the model with no range
    /// check.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public int _CurrentPage;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsUnlockRewardButton;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsShowPageNavigate;
    
    /// <summary>
    /// This field is a long, while CurrentTime and EndTime below are decimal. Each is copied into
    /// the model property of the same name and type.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public long _CurrentTimeArena;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public int _ArenaKey;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public ArenaTabType _CurrentTab;
    
    /// <summary>
    /// Like _HeroLeader, this view supplies the model's CurrentInfo. ArenaView also reuses this
    /// view to show whichever CurrentInfo the model holds later.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _CurrentInfo;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public decimal _CurrentTime;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public decimal _EndTime;
    
    /// <summary>
    /// Binding toggles default to true. Clearing one in the serialized data makes Bind skip that
    /// property, collection or command, so no binding ever calls its hook.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("IsEmptyRank")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsEmptyRank = true;
    
    /// <summary>
    /// This gates only the HeroLeader binding. InitializeViewModel still copies _HeroLeader into
    /// the model when it is off.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroLeader")]
    [UnityEngine.HideInInspector()]
    public bool _BindHeroLeader = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("IsDoubleExp")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsDoubleExp = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentPage")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentPage = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("IsUnlockRewardButton")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsUnlockRewardButton = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("IsShowPageNavigate")]
    [UnityEngine.HideInInspector()]
    public bool _BindIsShowPageNavigate = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentTimeArena")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentTimeArena = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ArenaKey")]
    [UnityEngine.HideInInspector()]
    public bool _BindArenaKey = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentTab = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentInfo")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentInfo = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentTime")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentTime = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("EndTime")]
    [UnityEngine.HideInInspector()]
    public bool _BindEndTime = true;
    
    /// <summary>
    /// This gates the collection binding that calls RankListOnAdd and RankListOnRemove. With it
    /// off, ArenaView creates no rows.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("RankList")]
    [UnityEngine.HideInInspector()]
    public bool _BindRankList = true;
    
    /// <summary>
    /// When a command toggle is off, the matching Executed hook is not bound, but the Execute
    /// methods below still send the command.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("OnArenaTabChange")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnArenaTabChange = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OnChangePageIndex")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnChangePageIndex = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("SortArenaPool")]
    [UnityEngine.HideInInspector()]
    public bool _BindSortArenaPool = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OnGetReward")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnGetReward = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("GotoArenaBattle")]
    [UnityEngine.HideInInspector()]
    public bool _BindGotoArenaBattle = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("RefreshArenaPool")]
    [UnityEngine.HideInInspector()]
    public bool _BindRefreshArenaPool = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OnOpenPopupRewards")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnOpenPopupRewards = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CloseCommonModel")]
    [UnityEngine.HideInInspector()]
    public bool _BindCloseCommonModel = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OnInitArenaModel")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnInitArenaModel = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OnReadyForArena")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnReadyForArena = true;
    
    /// <summary>
    /// FormerlySerializedAs lets Unity load a value stored under the lowercase-only name into this
    /// field. Nothing here sets the field, so it stays false unless serialized data says otherwise.
    /// Bind passes it as the last argument of BindProperty.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsEmptyRankonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsEmptyRank")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsEmptyRankOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroLeaderonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("HeroLeader")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _HeroLeaderOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsDoubleExponlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsDoubleExp")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsDoubleExpOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentPageonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentPage")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentPageOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsUnlockRewardButtononlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsUnlockRewardButton")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsUnlockRewardButtonOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsShowPageNavigateonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsShowPageNavigate")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsShowPageNavigateOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentTimeArenaonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentTimeArena")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentTimeArenaOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ArenaKeyonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("ArenaKey")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _ArenaKeyOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentTabonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentTab")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentTabOnlyWhenChanged;
    
    /// <summary>
    /// Like each OnlyWhenChanged flag, this is handed only to the one BindProperty call for its own
    /// property.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentInfoonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentInfo")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentInfoOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentTimeonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CurrentTime")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _CurrentTimeOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EndTimeonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("EndTime")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _EndTimeOnlyWhenChanged;
    
    /// <summary>
    /// Returns base.DefaultIdentifier unchanged.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Declares the model type this view works with. The Arena cast and the cast in
    /// InitializeViewModel both assume a model of this type.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(ArenaViewModel);
        }
    }
    
    /// <summary>
    /// This is a hard cast of ViewModelObject: it gives null when no model is set and throws
    /// InvalidCastException when the model is another type. Bind and the Execute methods
    /// dereference it, so they throw if no model is attached.
    /// </summary>
    public ArenaViewModel Arena {
        get {
            return ((ArenaViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs once when the model is created; a view reference gives its own view model, or null.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // Throws InvalidCastException for a model of another type, after base.InitializeViewModel
        // has already run.
        global::ArenaViewModel concreteModel = ((global::ArenaViewModel)(model));
        concreteModel.IsEmptyRank = this._IsEmptyRank;
        // FetchViewModel's result goes through as, so a fetched model of a type other than
        // HeroAnimationViewModel also ends up null here.
        concreteModel.HeroLeader = this._HeroLeader == null ? null : ViewService.FetchViewModel(this._HeroLeader) as HeroAnimationViewModel;
        concreteModel.IsDoubleExp = this._IsDoubleExp;
        concreteModel.CurrentPage = this._CurrentPage;
        concreteModel.IsUnlockRewardButton = this._IsUnlockRewardButton;
        concreteModel.IsShowPageNavigate = this._IsShowPageNavigate;
        concreteModel.CurrentTimeArena = this._CurrentTimeArena;
        concreteModel.ArenaKey = this._ArenaKey;
        // The value is copied as is. A C# enum field holds any value of its underlying type, so
        // nothing here limits it to Pool or Rank.
        concreteModel.CurrentTab = this._CurrentTab;
        concreteModel.CurrentInfo = this._CurrentInfo == null ? null : ViewService.FetchViewModel(this._CurrentInfo) as UserInfoCommonItemViewModel;
        concreteModel.CurrentTime = this._CurrentTime;
        concreteModel.EndTime = this._EndTime;
    }
    
    /// <summary>
    /// base.Bind runs first so Arena resolves; each toggle that is off drops only its own binding.
    /// </summary>
    public override void Bind() {
        base.Bind();
        // Each property binding pairs a model property with its Changed hook and with that
        // property's own OnlyWhenChanged flag.
        if (this._BindIsEmptyRank) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.IsEmptyRankProperty, this.IsEmptyRankChanged, this._IsEmptyRankOnlyWhenChanged);
        }
        if (this._BindHeroLeader) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.HeroLeaderProperty, this.HeroLeaderChanged, this._HeroLeaderOnlyWhenChanged);
        }
        if (this._BindIsDoubleExp) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.IsDoubleExpProperty, this.IsDoubleExpChanged, this._IsDoubleExpOnlyWhenChanged);
        }
        if (this._BindCurrentPage) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.CurrentPageProperty, this.CurrentPageChanged, this._CurrentPageOnlyWhenChanged);
        }
        if (this._BindIsUnlockRewardButton) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.IsUnlockRewardButtonProperty, this.IsUnlockRewardButtonChanged, this._IsUnlockRewardButtonOnlyWhenChanged);
        }
        if (this._BindIsShowPageNavigate) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.IsShowPageNavigateProperty, this.IsShowPageNavigateChanged, this._IsShowPageNavigateOnlyWhenChanged);
        }
        if (this._BindCurrentTimeArena) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.CurrentTimeArenaProperty, this.CurrentTimeArenaChanged, this._CurrentTimeArenaOnlyWhenChanged);
        }
        if (this._BindArenaKey) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.ArenaKeyProperty, this.ArenaKeyChanged, this._ArenaKeyOnlyWhenChanged);
        }
        if (this._BindCurrentTab) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.CurrentTabProperty, this.CurrentTabChanged, this._CurrentTabOnlyWhenChanged);
        }
        // CurrentInfo goes through the same BindProperty call as the plain values. Its hook
        // receives the UserInfoCommonItemViewModel itself.
        if (this._BindCurrentInfo) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.CurrentInfoProperty, this.CurrentInfoChanged, this._CurrentInfoOnlyWhenChanged);
        }
        if (this._BindCurrentTime) {
            // The CurrentTime and EndTime hooks take decimal values, matching their model
            // properties.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.CurrentTimeProperty, this.CurrentTimeChanged, this._CurrentTimeOnlyWhenChanged);
        }
        if (this._BindEndTime) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.Arena.EndTimeProperty, this.EndTimeChanged, this._EndTimeOnlyWhenChanged);
        }
        // RankList is bound as a collection, so RankListOnAdd and RankListOnRemove run per item.
        // ArenaView overrides them to create and destroy one row per UserInfoCommonItemViewModel.
        if (this._BindRankList) {
            uFrame.MVVM.Bindings.ViewBindings.BindCollection(this, this.Arena.RankList, this.RankListOnAdd, this.RankListOnRemove);
        }
        // Command bindings tie each command to its Executed hook, which takes that command's type.
        // These hooks are separate from the controller methods that ArenaControllerBase wires to
        // each command's Action.
        if (this._BindOnArenaTabChange) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.OnArenaTabChange, this.OnArenaTabChangeExecuted);
        }
        if (this._BindOnChangePageIndex) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.OnChangePageIndex, this.OnChangePageIndexExecuted);
        }
        if (this._BindSortArenaPool) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.SortArenaPool, this.SortArenaPoolExecuted);
        }
        if (this._BindOnGetReward) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.OnGetReward, this.OnGetRewardExecuted);
        }
        if (this._BindGotoArenaBattle) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.GotoArenaBattle, this.GotoArenaBattleExecuted);
        }
        if (this._BindRefreshArenaPool) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.RefreshArenaPool, this.RefreshArenaPoolExecuted);
        }
        if (this._BindOnOpenPopupRewards) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.OnOpenPopupRewards, this.OnOpenPopupRewardsExecuted);
        }
        if (this._BindCloseCommonModel) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.CloseCommonModel, this.CloseCommonModelExecuted);
        }
        if (this._BindOnInitArenaModel) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.OnInitArenaModel, this.OnInitArenaModelExecuted);
        }
        if (this._BindOnReadyForArena) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.Arena.OnReadyForArena, this.OnReadyForArenaExecuted);
        }
    }
    
    /// <summary>
    /// Change hooks receive the new property value. The base bodies are empty, so an override that
    /// does not call base loses nothing.
    /// </summary>
    public virtual void IsEmptyRankChanged(bool arg1) {
    }
    
    public virtual void HeroLeaderChanged(HeroAnimationViewModel arg1) {
    }
    
    public virtual void IsDoubleExpChanged(bool arg1) {
    }
    
    public virtual void CurrentPageChanged(int arg1) {
    }
    
    public virtual void IsUnlockRewardButtonChanged(bool arg1) {
    }
    
    public virtual void IsShowPageNavigateChanged(bool arg1) {
    }
    
    public virtual void CurrentTimeArenaChanged(long arg1) {
    }
    
    public virtual void ArenaKeyChanged(int arg1) {
    }
    
    public virtual void CurrentTabChanged(ArenaTabType arg1) {
    }
    
    /// <summary>
    /// ArenaView overrides this to point the _CurrentInfo view at the new model, when that view is
    /// set.
    /// </summary>
    public virtual void CurrentInfoChanged(UserInfoCommonItemViewModel arg1) {
    }
    
    public virtual void CurrentTimeChanged(decimal arg1) {
    }
    
    public virtual void EndTimeChanged(decimal arg1) {
    }
    
    /// <summary>
    /// Runs per item added to RankList. ArenaView parents a new row under RankListParent and
    /// records it so the remove hook can find and destroy it.
    /// </summary>
    public virtual void RankListOnAdd(UserInfoCommonItemViewModel arg1) {
    }
    
    /// <summary>
    /// ArenaView looks the item up in its row map and does nothing if no row was recorded for it.
    /// </summary>
    public virtual void RankListOnRemove(UserInfoCommonItemViewModel arg1) {
    }
    
    /// <summary>
    /// Executed hooks hold the view's own reaction to a command. They are empty here.
    /// </summary>
    public virtual void OnArenaTabChangeExecuted(OnArenaTabChangeCommand command) {
    }
    
    public virtual void OnChangePageIndexExecuted(OnChangePageIndexCommand command) {
    }
    
    public virtual void SortArenaPoolExecuted(SortArenaPoolCommand command) {
    }
    
    public virtual void OnGetRewardExecuted(OnGetRewardCommand command) {
    }
    
    public virtual void GotoArenaBattleExecuted(GotoArenaBattleCommand command) {
    }
    
    public virtual void RefreshArenaPoolExecuted(RefreshArenaPoolCommand command) {
    }
    
    public virtual void OnOpenPopupRewardsExecuted(OnOpenPopupRewardsCommand command) {
    }
    
    public virtual void CloseCommonModelExecuted(CloseCommonModelCommand command) {
    }
    
    public virtual void OnInitArenaModelExecuted(OnInitArenaModelCommand command) {
    }
    
    public virtual void OnReadyForArenaExecuted(OnReadyForArenaCommand command) {
    }
    
    /// <summary>
    /// Argument is left unset here. Unless the command type initializes it, it stays
    /// default(ArenaTabType), which is Pool, the first member with value 0. The overload below
    /// sends a chosen tab such as Rank.
    /// </summary>
    public virtual void ExecuteOnArenaTabChange() {
        this.Arena.OnArenaTabChange.OnNext(new OnArenaTabChangeCommand() {
                    Sender = this.Arena});
    }
    
    /// <summary>
    /// No page value is set on the command. ArenaControllerBase passes this whole command to
    /// OnChangePageIndex, so an override reads only what the command itself carries.
    /// </summary>
    public virtual void ExecuteOnChangePageIndex() {
        this.Arena.OnChangePageIndex.OnNext(new OnChangePageIndexCommand() {
                    Sender = this.Arena});
    }
    
    public virtual void ExecuteSortArenaPool() {
        this.Arena.SortArenaPool.OnNext(new SortArenaPoolCommand() {
                    Sender = this.Arena});
    }
    
    public virtual void ExecuteOnGetReward() {
        this.Arena.OnGetReward.OnNext(new OnGetRewardCommand() {
                    Sender = this.Arena});
    }
    
    public virtual void ExecuteGotoArenaBattle() {
        this.Arena.GotoArenaBattle.OnNext(new GotoArenaBattleCommand() {
                    Sender = this.Arena});
    }
    
    /// <summary>
    /// Each Execute method builds a new command per call and sets Sender to Arena.
    /// ArenaControllerBase's handlers cast that Sender back to ArenaViewModel.
    /// </summary>
    public virtual void ExecuteRefreshArenaPool() {
        this.Arena.RefreshArenaPool.OnNext(new RefreshArenaPoolCommand() {
                    Sender = this.Arena});
    }
    
    public virtual void ExecuteOnOpenPopupRewards() {
        this.Arena.OnOpenPopupRewards.OnNext(new OnOpenPopupRewardsCommand() {
                    Sender = this.Arena});
    }
    
    /// <summary>
    /// ArenaView.BeforeClose does not call this method. It passes its own new
    /// CloseCommonModelCommand to Arena.Execute instead.
    /// </summary>
    public virtual void ExecuteCloseCommonModel() {
        this.Arena.CloseCommonModel.OnNext(new CloseCommonModelCommand() {
                    Sender = this.Arena});
    }
    
    /// <summary>
    /// ArenaView.AfterShow calls this after base.AfterShow each time the view shows, so the
    /// OnInitArenaModel command is sent once per show.
    /// </summary>
    public virtual void ExecuteOnInitArenaModel() {
        this.Arena.OnInitArenaModel.OnNext(new OnInitArenaModelCommand() {
                    Sender = this.Arena});
    }
    
    public virtual void ExecuteOnReadyForArena() {
        this.Arena.OnReadyForArena.OnNext(new OnReadyForArenaCommand() {
                    Sender = this.Arena});
    }
    
    /// <summary>
    /// This overload sets Argument, so passing ArenaTabType.Rank reaches
    /// ArenaControllerBase.OnArenaTabChange as Rank. The parameterless form above leaves Argument
    /// unset.
    /// </summary>
    public virtual void ExecuteOnArenaTabChange(ArenaTabType arg) {
        this.Arena.OnArenaTabChange.OnNext(new OnArenaTabChangeCommand() {
                    Sender = this.Arena,
                    Argument = arg});
    }
}
