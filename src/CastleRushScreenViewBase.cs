/*
 * Base view for the castle rush screen. Inspector-serialized counts, flags and Info are copied
 * into the CastleRushScreenViewModel on initialization. Bind then subscribes overridable handlers
 * to Info, HasReward and three rank counts. It also mirrors three view-model collections as child
 * views: this week's guild ranks, last week's guild ranks and member ranks. The many Execute
 * methods each publish one command object, with the view model as Sender, on the matching
 * view-model stream. Every binding has its own _Bind toggle and, for properties, its own
 * only-when-changed flag.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using UnityEngine.Serialization;




public class CastleRushScreenViewBase : ViewBase {
    
    /// <summary>
    /// One of eight serialized seeds copied into the view model by InitializeViewModel; each name
    /// matches the view-model property it sets.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _LastGuildRankCount;

    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public int _MemberRankCount;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _HasReward;

    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public CastleRushInfo _Info;

    /// <summary>
    /// IsLoadGuildRank, OnLoadScreen and IsLoadGuildRankLastWeek are only seeded into the view
    /// model; Bind subscribes no handler for them.
    /// </summary>
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public bool _IsLoadGuildRank;

    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public int _GuildRankCount;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _OnLoadScreen;

    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsLoadGuildRankLastWeek;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_InfoonlyWhenChanged")]
    [UFGroup("Info")]
    protected bool _InfoOnlyWhenChanged = false;

    /// <summary>
    /// Parent transform for child views created from ListGuildRankLastWeek; separate from
    /// _ListGuildRankParent, so the two guild lists can sit in different containers.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_ListGuildRankLastWeekparent")]
    [HideInInspector]
    [UFGroup("ListGuildRankLastWeek")]
    protected Transform _ListGuildRankLastWeekParent;

    /// <summary>
    /// Forwarded as the view-first argument of the ListGuildRankLastWeek collection binding.
    /// </summary>
    [FormerlySerializedAs("_ListGuildRankLastWeekviewFirst")]
    [UFGroup("ListGuildRankLastWeek")]
    [SerializeField]
    [HideInInspector]
    protected bool _ListGuildRankLastWeekViewFirst;

    /// <summary>
    /// Parent for this week's ListGuildRank child views.
    /// </summary>
    [FormerlySerializedAs("_ListGuildRankparent")]
    [HideInInspector]
    [UFGroup("ListGuildRank")]
    [SerializeField]
    protected Transform _ListGuildRankParent;

    [FormerlySerializedAs("_ListGuildRankviewFirst")]
    [UFGroup("ListGuildRank")]
    [SerializeField]
    [HideInInspector]
    protected bool _ListGuildRankViewFirst;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_HasRewardonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("HasReward")]
    protected bool _HasRewardOnlyWhenChanged = false;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [HideInInspector]
    [FormerlySerializedAs("_MemberRankCountonlyWhenChanged")]
    [UFGroup("MemberRankCount")]
    [SerializeField]
    protected bool _MemberRankCountOnlyWhenChanged = false;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [FormerlySerializedAs("_LastGuildRankCountonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("LastGuildRankCount")]
    protected bool _LastGuildRankCountOnlyWhenChanged = false;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [UFGroup("GuildRankCount")]
    [HideInInspector]
    [FormerlySerializedAs("_GuildRankCountonlyWhenChanged")]
    [SerializeField]
    protected bool _GuildRankCountOnlyWhenChanged = false;

    /// <summary>
    /// Parent for the views built from ListMemberRank items, which are
    /// CastleRushMemberRankViewModel rather than guild-rank models.
    /// </summary>
    [UFGroup("ListMemberRank")]
    [HideInInspector]
    [FormerlySerializedAs("_ListMemberRankparent")]
    [SerializeField]
    protected Transform _ListMemberRankParent;

    [UFGroup("ListMemberRank")]
    [SerializeField]
    [FormerlySerializedAs("_ListMemberRankviewFirst")]
    [HideInInspector]
    protected bool _ListMemberRankViewFirst;

    /// <summary>
    /// Each of these eight toggles gates exactly one binding in Bind; turning one off leaves its
    /// handler or collection unwired while the rest still bind.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Info")]
    public bool _BindInfo = true;

    [HideInInspector]
    [UFToggleGroup("ListGuildRankLastWeek")]
    public bool _BindListGuildRankLastWeek = true;

    [UFToggleGroup("ListGuildRank")]
    [HideInInspector]
    public bool _BindListGuildRank = true;

    [UFToggleGroup("HasReward")]
    [HideInInspector]
    public bool _BindHasReward = true;

    [HideInInspector]
    [UFToggleGroup("MemberRankCount")]
    public bool _BindMemberRankCount = true;

    [UFToggleGroup("LastGuildRankCount")]
    [HideInInspector]
    public bool _BindLastGuildRankCount = true;

    [UFToggleGroup("GuildRankCount")]
    [HideInInspector]
    public bool _BindGuildRankCount = true;

    [UFToggleGroup("ListMemberRank")]
    [HideInInspector]
    public bool _BindListMemberRank = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }
    
    public override Type ViewModelType {
        get { return typeof(CastleRushScreenViewModel); }
    }
    
    public CastleRushScreenViewModel CastleRushScreen {
        get { return (CastleRushScreenViewModel)ViewModelObject; }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Hard cast to the screen view model; a model of another type throws InvalidCastException
        // before any field is copied.
        CastleRushScreenViewModel castleRushScreenViewModel = ((CastleRushScreenViewModel)(model));
        // Fields are copied one by one in this order; none depends on another, but all are set
        // before Bind, so bound handlers start from these inspector values.
        castleRushScreenViewModel.LastGuildRankCount = _LastGuildRankCount;
        castleRushScreenViewModel.MemberRankCount = _MemberRankCount;
        castleRushScreenViewModel.HasReward = _HasReward;
        castleRushScreenViewModel.Info = _Info;
        castleRushScreenViewModel.IsLoadGuildRank = _IsLoadGuildRank;
        castleRushScreenViewModel.GuildRankCount = _GuildRankCount;
        castleRushScreenViewModel.OnLoadScreen = _OnLoadScreen;
        castleRushScreenViewModel.IsLoadGuildRankLastWeek = _IsLoadGuildRankLastWeek;
    }
    
    public override void Bind() {
        base.Bind();
        // Bindings are created in a fixed order: Info, the two guild lists, HasReward, the three
        // counts, then the member list.
        if ((_BindInfo == true)) {
            ViewBindings.BindProperty<CastleRushInfo>(this, CastleRushScreen.InfoProperty, InfoChanged, _InfoOnlyWhenChanged);
        }
        if ((_BindListGuildRankLastWeek == true)) {
            // Both guild-rank collections hold CastleRushGuildRankViewModel items but bind through
            // separate factory and add/remove callbacks, so last week's list can be customized
            // apart from this week's.
            ViewBindings.BindToViewCollection<CastleRushGuildRankViewModel>(this, CastleRushScreen.ListGuildRankLastWeek, ListGuildRankLastWeekCreateView, ListGuildRankLastWeekAdded, ListGuildRankLastWeekRemoved, _ListGuildRankLastWeekParent, _ListGuildRankLastWeekViewFirst);
        }
        if ((_BindListGuildRank == true)) {
            ViewBindings.BindToViewCollection<CastleRushGuildRankViewModel>(this, CastleRushScreen.ListGuildRank, ListGuildRankCreateView, ListGuildRankAdded, ListGuildRankRemoved, _ListGuildRankParent, _ListGuildRankViewFirst);
        }
        if ((_BindHasReward == true)) {
            // HasReward, MemberRankCount, LastGuildRankCount and GuildRankCount each pass their
            // own only-when-changed flag, so repeated equal values can be filtered per property.
            ViewBindings.BindProperty<bool>(this, CastleRushScreen.HasRewardProperty, HasRewardChanged, _HasRewardOnlyWhenChanged);
        }
        if ((_BindMemberRankCount == true)) {
            ViewBindings.BindProperty<int>(this, CastleRushScreen.MemberRankCountProperty, MemberRankCountChanged, _MemberRankCountOnlyWhenChanged);
        }
        if ((_BindLastGuildRankCount == true)) {
            ViewBindings.BindProperty<int>(this, CastleRushScreen.LastGuildRankCountProperty, LastGuildRankCountChanged, _LastGuildRankCountOnlyWhenChanged);
        }
        if ((_BindGuildRankCount == true)) {
            ViewBindings.BindProperty<int>(this, CastleRushScreen.GuildRankCountProperty, GuildRankCountChanged, _GuildRankCountOnlyWhenChanged);
        }
        if ((_BindListMemberRank == true)) {
            // Member ranks use their own item type and callbacks; with _BindListMemberRank false,
            // no views are created for ListMemberRank.
            ViewBindings.BindToViewCollection<CastleRushMemberRankViewModel>(this, CastleRushScreen.ListMemberRank, ListMemberRankCreateView, ListMemberRankAdded, ListMemberRankRemoved, _ListMemberRankParent, _ListMemberRankViewFirst);
        }
    }
    
    /// <summary>
    /// Empty hook for the CastleRushInfo value; override to refresh the screen from it.
    /// </summary>
    public virtual void InfoChanged(CastleRushInfo arg1) {
    }
    
    /// <summary>
    /// Default factory for last week's guild rows, delegating to InstantiateView; override to build
    /// these rows differently from this week's.
    /// </summary>
    public virtual ViewBase ListGuildRankLastWeekCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Invoked by the collection binding with each added row view; empty by default.
    /// </summary>
    public virtual void ListGuildRankLastWeekAdded(ViewBase view) {
    }
    
    public virtual void ListGuildRankLastWeekRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Default factory for this week's guild rank rows through InstantiateView.
    /// </summary>
    public virtual ViewBase ListGuildRankCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    public virtual void ListGuildRankAdded(ViewBase view) {
    }
    
    public virtual void ListGuildRankRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Receives the bound HasReward flag; the base leaves it unused.
    /// </summary>
    public virtual void HasRewardChanged(bool arg1) {
    }
    
    /// <summary>
    /// The three count handlers receive plain ints from their bindings and do nothing until
    /// overridden.
    /// </summary>
    public virtual void MemberRankCountChanged(int arg1) {
    }
    
    public virtual void LastGuildRankCountChanged(int arg1) {
    }
    
    public virtual void GuildRankCountChanged(int arg1) {
    }
    
    /// <summary>
    /// Default factory for member rank rows; each CastleRushMemberRankViewModel gets a view from
    /// InstantiateView.
    /// </summary>
    public virtual ViewBase ListMemberRankCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    public virtual void ListMemberRankAdded(ViewBase view) {
    }
    
    public virtual void ListMemberRankRemoved(ViewBase view) {
    }
    
    public virtual void ExecuteStartBattle() {
        // Every Execute method follows this pattern: create a fresh command, set Sender to this
        // screen's view model, and publish it on the stream of the same name.
        CastleRushScreen.StartBattle.OnNext(new StartBattleCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteOnShow() {
        CastleRushScreen.OnShow.OnNext(new OnShowCommand(){Sender = CastleRushScreen});
    }
    
    /// <summary>
    /// Separate load commands exist for last week's and this week's guild ranks, matching the two
    /// collections bound above.
    /// </summary>
    public virtual void ExecuteLoadListGuildRankLastWeek() {
        CastleRushScreen.LoadListGuildRankLastWeek.OnNext(new LoadListGuildRankLastWeekCommand(){Sender = CastleRushScreen});
    }

    /// <summary>
    /// This overload leaves Argument unset, so the difficulty to switch to is not carried in the
    /// command.
    /// </summary>
    public virtual void ExecuteChangeDifficulty() {
        CastleRushScreen.ChangeDifficulty.OnNext(new ChangeDifficultyCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteOpenSevenKnightPoint() {
        CastleRushScreen.OpenSevenKnightPoint.OnNext(new OpenSevenKnightPointCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteOpenExchange() {
        CastleRushScreen.OpenExchange.OnNext(new OpenExchangeCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteLoadListGuildRank() {
        CastleRushScreen.LoadListGuildRank.OnNext(new LoadListGuildRankCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteChangeBattleType() {
        CastleRushScreen.ChangeBattleType.OnNext(new ChangeBattleTypeCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteReceiveReward() {
        CastleRushScreen.ReceiveReward.OnNext(new ReceiveRewardCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteOpenRankInfo() {
        CastleRushScreen.OpenRankInfo.OnNext(new OpenRankInfoCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteOpenGuild() {
        CastleRushScreen.OpenGuild.OnNext(new OpenGuildCommand(){Sender = CastleRushScreen});
    }
    
    public virtual void ExecuteReloadInfo() {
        // Publishes a ReloadInfoCommand; the view itself does not change Info, which reaches
        // InfoChanged only through the binding.
        CastleRushScreen.ReloadInfo.OnNext(new ReloadInfoCommand(){Sender = CastleRushScreen});
    }

    /// <summary>
    /// Overload that carries the chosen CastleRushDifficulty in Argument; it uses the same
    /// ChangeDifficulty stream as the parameterless version, so subscribers see both kinds of
    /// command.
    /// </summary>
    public virtual void ExecuteChangeDifficulty(CastleRushDifficulty arg) {
        this.CastleRushScreen.ChangeDifficulty.OnNext(new ChangeDifficultyCommand(){
            Sender = CastleRushScreen, 
            Argument = arg
        });
    }
}
