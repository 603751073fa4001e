/*
 * Holds the state and commands of a guild screen as a uFrame MVVM view model: sixteen P-typed
 * value wrappers, nine row collections and forty-two command signals that take no parameter. The
 * constructor only passes the id on to ViewModel. Every wrapper, collection and signal stays null
 * until Bind creates it, so Bind must run before any value accessor, Execute method or
 * FillCommands call touches them. Each Execute method pushes a newly built command object into its
 * signal with OnNext. FillCommands and FillProperties then list the same members for the base
 * class under name strings that must stay in step with the members.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Each member comes in two parts, a private backing field and a public virtual accessor. Some code
/// here reads the virtual accessor and some reads the field, so a subclass override takes effect
/// only on the paths that use the accessor. The comments on Bind, FillCommands and FillProperties
/// say which path each of them takes.
/// </summary>
public class GuildScreenViewModelBase : ViewModel
{
    /// <summary>
    /// The sixteen P fields stay null until Bind assigns them. Before that, any Value accessor
    /// below, such as GuildScreenStatus or About, throws a NullReferenceException because it
    /// dereferences one of these fields through its Property getter.
    /// </summary>
    private P<GuildScreenStatus> _GuildScreenStatusProperty;
    private P<bool> _OnLoadScreenProperty;
    private P<string> _AboutProperty;
    private P<GuildInfo> _GuildInfoProperty;
    private P<bool> _IsNewbieProperty;
    /// <summary>
    /// CreateGuildIcon and Icon are separate long-valued wrappers. Writing one does not change the
    /// other, so any code that wants them to agree has to copy the value itself.
    /// </summary>
    private P<long> _CreateGuildIconProperty;
    private P<long> _IconProperty;
    private P<int> _RequestInCountProperty;
    private P<bool> _PopupSelectIconVisibleProperty;
    private P<string> _NoticeProperty;
    private P<int> _MemberCountProperty;
    private P<string> _SearchGuildNameProperty;
    private P<string> _CreateGuildNameProperty;
    private P<string> _CreateGuildAboutProperty;
    /// <summary>
    /// MemberInfo holds a single GuildMember, while MemberList and the other member lists hold
    /// GuildMemberRowViewModel rows. Changing one does nothing to the other.
    /// </summary>
    private P<GuildMember> _MemberInfoProperty;
    private P<int> _RequestOutCountProperty;

    /// <summary>
    /// The nine collection fields are also null until Bind. Five of them, ListCheckIn,
    /// ListCastleRush, ListRequestIn, ListGuildWar and MemberList, share the
    /// GuildMemberRowViewModel row type.
    /// </summary>
    private ModelCollection<GuildMemberRowViewModel> _ListCheckIn;
    private ModelCollection<GuildMemberRowViewModel> _ListCastleRush;
    private ModelCollection<GuildSearchRowViewModel> _SearchList;
    private ModelCollection<SelectIconItemViewModel> _ListSelectIcon;
    private ModelCollection<GuildMemberRowViewModel> _ListRequestIn;
    private ModelCollection<GuildMemberRowViewModel> _ListGuildWar;
    private ModelCollection<GuildMemberRowViewModel> _MemberList;
    /// <summary>
    /// ListRequestOut uses the same GuildSearchRowViewModel row type as SearchList, while
    /// ListRequestIn uses GuildMemberRowViewModel. Rows cannot be moved between the incoming and
    /// outgoing request lists without converting them.
    /// </summary>
    private ModelCollection<GuildSearchRowViewModel> _ListRequestOut;
    private ModelCollection<GuildHistoryRowViewModel> _ListHistory;

    /// <summary>
    /// The forty-two signal fields are null until Bind. Each Execute method, and each entry
    /// FillCommands adds, goes through the public property that wraps one of these fields.
    /// </summary>
    private Signal<SearchGuildCommand> _SearchGuild;
    private Signal<GuildDelegateCommand> _GuildDelegate;
    private Signal<CheckInCommand> _CheckIn;
    private Signal<LoadListGuildWarCommand> _LoadListGuildWar;
    private Signal<GuildDeleteCommand> _GuildDelete;
    private Signal<CancelRequestCommand> _CancelRequest;
    private Signal<ShowNewbiePopupCommand> _ShowNewbiePopup;
    private Signal<LeaveGuildCommand> _LeaveGuild;
    private Signal<CheckShowGuildNewbieCommand> _CheckShowGuildNewbie;
    private Signal<GetGuildScreenStatusCommand> _GetGuildScreenStatus;
    private Signal<AutoJoinGuildCommand> _AutoJoinGuild;
    private Signal<ShowPopupSelectIconCommand> _ShowPopupSelectIcon;
    private Signal<ResignSubLeaderCommand> _ResignSubLeader;
    private Signal<GuildHistoryCommand> _GuildHistory;
    private Signal<SortCheckInDescendingCommand> _SortCheckInDescending;
    private Signal<CreateGuildCommand> _CreateGuild;
    private Signal<LoadListIconCommand> _LoadListIcon;
    private Signal<CheckNotificationCommand> _CheckNotification;
    private Signal<ShowRewardCommand> _ShowReward;
    private Signal<LoadListCastleRushCommand> _LoadListCastleRush;
    private Signal<SortLoginDescendingCommand> _SortLoginDescending;
    private Signal<CollectRewardCommand> _CollectReward;
    private Signal<LoadMemberListCommand> _LoadMemberList;
    private Signal<UpdateNoticeCommand> _UpdateNotice;
    private Signal<UpdateAboutCommand> _UpdateAbout;
    private Signal<LoadListCheckInCommand> _LoadListCheckIn;
    private Signal<RefuseRequestCommand> _RefuseRequest;
    private Signal<LoadListRequestOutCommand> _LoadListRequestOut;
    private Signal<AcceptIconCommand> _AcceptIcon;
    private Signal<GuildLevelUpCommand> _GuildLevelUp;
    private Signal<UpdateAutoAcceptCommand> _UpdateAutoAccept;
    private Signal<OpenCastleRushCommand> _OpenCastleRush;
    private Signal<UpdateDelegateCommand> _UpdateDelegate;
    private Signal<CheckGuildNameCommand> _CheckGuildName;
    private Signal<SortLoginAscendingCommand> _SortLoginAscending;
    private Signal<ResetRequestOutCommand> _ResetRequestOut;
    private Signal<LoadListHistoryCommand> _LoadListHistory;
    private Signal<SelectCreateIconCommand> _SelectCreateIcon;
    private Signal<LoadListRequestInCommand> _LoadListRequestIn;
    private Signal<SortCheckInAscendingCommand> _SortCheckInAscending;
    private Signal<UpdateIconCommand> _UpdateIcon;
    private Signal<HidePopupSelectIconCommand> _HidePopupSelectIcon;

    /// <summary>
    /// Only the id reaches the base constructor. No wrapper, collection or signal is created here,
    /// which is why a freshly constructed instance is not usable until Bind has run.
    /// </summary>
    public GuildScreenViewModelBase (string id) : base (id)
    {
    }

    #region Observable properties

    /// <summary>
    /// Each Value accessor in the next region reads and writes through this virtual getter rather
    /// than the field. A subclass that overrides a Property getter therefore redirects the matching
    /// Value accessor too.
    /// </summary>
    public virtual P<GuildScreenStatus> GuildScreenStatusProperty
    {
        get { return _GuildScreenStatusProperty; }
        // The setter swaps the whole wrapper instance. FillProperties reads the backing field, so
        // it sees the replacement. Anything that captured the previous instance keeps pointing at
        // it.
        set { _GuildScreenStatusProperty = value; }
    }

    public virtual P<bool> OnLoadScreenProperty
    {
        get { return _OnLoadScreenProperty; }
        set { _OnLoadScreenProperty = value; }
    }

    public virtual P<string> AboutProperty
    {
        get { return _AboutProperty; }
        set { _AboutProperty = value; }
    }

    public virtual P<GuildInfo> GuildInfoProperty
    {
        get { return _GuildInfoProperty; }
        set { _GuildInfoProperty = value; }
    }

    public virtual P<bool> IsNewbieProperty
    {
        get { return _IsNewbieProperty; }
        set { _IsNewbieProperty = value; }
    }

    public virtual P<long> CreateGuildIconProperty
    {
        get { return _CreateGuildIconProperty; }
        set { _CreateGuildIconProperty = value; }
    }

    public virtual P<long> IconProperty
    {
        get { return _IconProperty; }
        set { _IconProperty = value; }
    }

    public virtual P<int> RequestInCountProperty
    {
        get { return _RequestInCountProperty; }
        set { _RequestInCountProperty = value; }
    }

    /// <summary>
    /// PopupSelectIconVisible has its own bool wrapper. The ShowPopupSelectIcon and
    /// HidePopupSelectIcon signals do not touch it anywhere in this class.
    /// </summary>
    public virtual P<bool> PopupSelectIconVisibleProperty
    {
        get { return _PopupSelectIconVisibleProperty; }
        set { _PopupSelectIconVisibleProperty = value; }
    }

    public virtual P<string> NoticeProperty
    {
        get { return _NoticeProperty; }
        set { _NoticeProperty = value; }
    }

    public virtual P<int> MemberCountProperty
    {
        get { return _MemberCountProperty; }
        set { _MemberCountProperty = value; }
    }

    public virtual P<string> SearchGuildNameProperty
    {
        get { return _SearchGuildNameProperty; }
        set { _SearchGuildNameProperty = value; }
    }

    public virtual P<string> CreateGuildNameProperty
    {
        get { return _CreateGuildNameProperty; }
        set { _CreateGuildNameProperty = value; }
    }

    public virtual P<string> CreateGuildAboutProperty
    {
        get { return _CreateGuildAboutProperty; }
        set { _CreateGuildAboutProperty = value; }
    }

    public virtual P<GuildMember> MemberInfoProperty
    {
        get { return _MemberInfoProperty; }
        set { _MemberInfoProperty = value; }
    }

    /// <summary>
    /// RequestOutCount and RequestInCount are ints kept apart from the ListRequestOut and
    /// ListRequestIn collections. Nothing here recomputes them when a collection changes.
    /// </summary>
    public virtual P<int> RequestOutCountProperty
    {
        get { return _RequestOutCountProperty; }
        set { _RequestOutCountProperty = value; }
    }

    #endregion

    #region Values

    /// <summary>
    /// Each Value accessor in this region only forwards to the Value of its wrapper. It adds no
    /// checks or conversions, so null strings or out-of-range numbers pass straight through.
    /// </summary>
    public virtual GuildScreenStatus GuildScreenStatus
    {
        get { return GuildScreenStatusProperty.Value; }
        set { GuildScreenStatusProperty.Value = value; }
    }

    /// <summary>
    /// This getter and setter dereference OnLoadScreenProperty. Both fail with a
    /// NullReferenceException until Bind has created the wrapper.
    /// </summary>
    public virtual bool OnLoadScreen
    {
        get { return OnLoadScreenProperty.Value; }
        set { OnLoadScreenProperty.Value = value; }
    }

    public virtual string About
    {
        get { return AboutProperty.Value; }
        set { AboutProperty.Value = value; }
    }

    public virtual GuildInfo GuildInfo
    {
        get { return GuildInfoProperty.Value; }
        set { GuildInfoProperty.Value = value; }
    }

    public virtual bool IsNewbie
    {
        get { return IsNewbieProperty.Value; }
        set { IsNewbieProperty.Value = value; }
    }

    public virtual long CreateGuildIcon
    {
        get { return CreateGuildIconProperty.Value; }
        set { CreateGuildIconProperty.Value = value; }
    }

    public virtual long Icon
    {
        get { return IconProperty.Value; }
        set { IconProperty.Value = value; }
    }

    public virtual int RequestInCount
    {
        get { return RequestInCountProperty.Value; }
        set { RequestInCountProperty.Value = value; }
    }

    public virtual bool PopupSelectIconVisible
    {
        get { return PopupSelectIconVisibleProperty.Value; }
        set { PopupSelectIconVisibleProperty.Value = value; }
    }

    public virtual string Notice
    {
        get { return NoticeProperty.Value; }
        set { NoticeProperty.Value = value; }
    }

    /// <summary>
    /// MemberCount is stored on its own and is not derived from MemberList. A maintainer who
    /// changes the member list must update this count separately if the two should match.
    /// </summary>
    public virtual int MemberCount
    {
        get { return MemberCountProperty.Value; }
        set { MemberCountProperty.Value = value; }
    }

    public virtual string SearchGuildName
    {
        get { return SearchGuildNameProperty.Value; }
        set { SearchGuildNameProperty.Value = value; }
    }

    /// <summary>
    /// CreateGuildName, CreateGuildAbout and CreateGuildIcon are plain values here.
    /// ExecuteCreateGuild and ExecuteCheckGuildName build their commands without passing any of
    /// them in.
    /// </summary>
    public virtual string CreateGuildName
    {
        get { return CreateGuildNameProperty.Value; }
        set { CreateGuildNameProperty.Value = value; }
    }

    public virtual string CreateGuildAbout
    {
        get { return CreateGuildAboutProperty.Value; }
        set { CreateGuildAboutProperty.Value = value; }
    }

    public virtual GuildMember MemberInfo
    {
        get { return MemberInfoProperty.Value; }
        set { MemberInfoProperty.Value = value; }
    }

    public virtual int RequestOutCount
    {
        get { return RequestOutCountProperty.Value; }
        set { RequestOutCountProperty.Value = value; }
    }

    #endregion

    #region Collections

    /// <summary>
    /// The collection accessors return the backing field directly. They are null before Bind, and a
    /// setter call replaces the whole collection rather than its contents.
    /// </summary>
    public virtual ModelCollection<GuildMemberRowViewModel> ListCheckIn
    {
        get { return _ListCheckIn; }
        // FillProperties registers _ListCheckIn from the field, so a collection assigned here
        // before FillProperties runs is the one that gets listed.
        set { _ListCheckIn = value; }
    }

    public virtual ModelCollection<GuildMemberRowViewModel> ListCastleRush
    {
        get { return _ListCastleRush; }
        set { _ListCastleRush = value; }
    }

    public virtual ModelCollection<GuildSearchRowViewModel> SearchList
    {
        get { return _SearchList; }
        set { _SearchList = value; }
    }

    public virtual ModelCollection<SelectIconItemViewModel> ListSelectIcon
    {
        get { return _ListSelectIcon; }
        set { _ListSelectIcon = value; }
    }

    public virtual ModelCollection<GuildMemberRowViewModel> ListRequestIn
    {
        get { return _ListRequestIn; }
        set { _ListRequestIn = value; }
    }

    public virtual ModelCollection<GuildMemberRowViewModel> ListGuildWar
    {
        get { return _ListGuildWar; }
        set { _ListGuildWar = value; }
    }

    public virtual ModelCollection<GuildMemberRowViewModel> MemberList
    {
        get { return _MemberList; }
        set { _MemberList = value; }
    }

    public virtual ModelCollection<GuildSearchRowViewModel> ListRequestOut
    {
        get { return _ListRequestOut; }
        set { _ListRequestOut = value; }
    }

    public virtual ModelCollection<GuildHistoryRowViewModel> ListHistory
    {
        get { return _ListHistory; }
        set { _ListHistory = value; }
    }

    #endregion

    #region Commands

    /// <summary>
    /// Bind assigns every signal through these virtual setters, and both ExecuteSearchGuild and
    /// FillCommands read through the virtual getter. An override of either accessor therefore takes
    /// part in creation, execution and registration.
    /// </summary>
    public virtual Signal<SearchGuildCommand> SearchGuild
    {
        get { return _SearchGuild; }
        // Bind calls this setter. Assigning another signal here later leaves any subscriptions on
        // the old signal behind on that old object.
        set { _SearchGuild = value; }
    }

    public virtual Signal<GuildDelegateCommand> GuildDelegate
    {
        get { return _GuildDelegate; }
        set { _GuildDelegate = value; }
    }

    public virtual Signal<CheckInCommand> CheckIn
    {
        get { return _CheckIn; }
        set { _CheckIn = value; }
    }

    public virtual Signal<LoadListGuildWarCommand> LoadListGuildWar
    {
        get { return _LoadListGuildWar; }
        set { _LoadListGuildWar = value; }
    }

    public virtual Signal<GuildDeleteCommand> GuildDelete
    {
        get { return _GuildDelete; }
        set { _GuildDelete = value; }
    }

    public virtual Signal<CancelRequestCommand> CancelRequest
    {
        get { return _CancelRequest; }
        set { _CancelRequest = value; }
    }

    public virtual Signal<ShowNewbiePopupCommand> ShowNewbiePopup
    {
        get { return _ShowNewbiePopup; }
        set { _ShowNewbiePopup = value; }
    }

    public virtual Signal<LeaveGuildCommand> LeaveGuild
    {
        get { return _LeaveGuild; }
        set { _LeaveGuild = value; }
    }

    public virtual Signal<CheckShowGuildNewbieCommand> CheckShowGuildNewbie
    {
        get { return _CheckShowGuildNewbie; }
        set { _CheckShowGuildNewbie = value; }
    }

    public virtual Signal<GetGuildScreenStatusCommand> GetGuildScreenStatus
    {
        get { return _GetGuildScreenStatus; }
        set { _GetGuildScreenStatus = value; }
    }

    public virtual Signal<AutoJoinGuildCommand> AutoJoinGuild
    {
        get { return _AutoJoinGuild; }
        set { _AutoJoinGuild = value; }
    }

    public virtual Signal<ShowPopupSelectIconCommand> ShowPopupSelectIcon
    {
        get { return _ShowPopupSelectIcon; }
        set { _ShowPopupSelectIcon = value; }
    }

    public virtual Signal<ResignSubLeaderCommand> ResignSubLeader
    {
        get { return _ResignSubLeader; }
        set { _ResignSubLeader = value; }
    }

    /// <summary>
    /// GuildHistory and LoadListHistory are two separate signals. Firing one does not fire the
    /// other.
    /// </summary>
    public virtual Signal<GuildHistoryCommand> GuildHistory
    {
        get { return _GuildHistory; }
        set { _GuildHistory = value; }
    }

    /// <summary>
    /// The four sort signals, SortCheckInAscending and SortCheckInDescending and the two login
    /// ones, are independent. Nothing in this class touches ListCheckIn or MemberList when they
    /// fire.
    /// </summary>
    public virtual Signal<SortCheckInDescendingCommand> SortCheckInDescending
    {
        get { return _SortCheckInDescending; }
        set { _SortCheckInDescending = value; }
    }

    public virtual Signal<CreateGuildCommand> CreateGuild
    {
        get { return _CreateGuild; }
        set { _CreateGuild = value; }
    }

    public virtual Signal<LoadListIconCommand> LoadListIcon
    {
        get { return _LoadListIcon; }
        set { _LoadListIcon = value; }
    }

    public virtual Signal<CheckNotificationCommand> CheckNotification
    {
        get { return _CheckNotification; }
        set { _CheckNotification = value; }
    }

    public virtual Signal<ShowRewardCommand> ShowReward
    {
        get { return _ShowReward; }
        set { _ShowReward = value; }
    }

    public virtual Signal<LoadListCastleRushCommand> LoadListCastleRush
    {
        get { return _LoadListCastleRush; }
        set { _LoadListCastleRush = value; }
    }

    public virtual Signal<SortLoginDescendingCommand> SortLoginDescending
    {
        get { return _SortLoginDescending; }
        set { _SortLoginDescending = value; }
    }

    public virtual Signal<CollectRewardCommand> CollectReward
    {
        get { return _CollectReward; }
        set { _CollectReward = value; }
    }

    public virtual Signal<LoadMemberListCommand> LoadMemberList
    {
        get { return _LoadMemberList; }
        set { _LoadMemberList = value; }
    }

    public virtual Signal<UpdateNoticeCommand> UpdateNotice
    {
        get { return _UpdateNotice; }
        set { _UpdateNotice = value; }
    }

    public virtual Signal<UpdateAboutCommand> UpdateAbout
    {
        get { return _UpdateAbout; }
        set { _UpdateAbout = value; }
    }

    public virtual Signal<LoadListCheckInCommand> LoadListCheckIn
    {
        get { return _LoadListCheckIn; }
        set { _LoadListCheckIn = value; }
    }

    public virtual Signal<RefuseRequestCommand> RefuseRequest
    {
        get { return _RefuseRequest; }
        set { _RefuseRequest = value; }
    }

    public virtual Signal<LoadListRequestOutCommand> LoadListRequestOut
    {
        get { return _LoadListRequestOut; }
        set { _LoadListRequestOut = value; }
    }

    public virtual Signal<AcceptIconCommand> AcceptIcon
    {
        get { return _AcceptIcon; }
        set { _AcceptIcon = value; }
    }

    public virtual Signal<GuildLevelUpCommand> GuildLevelUp
    {
        get { return _GuildLevelUp; }
        set { _GuildLevelUp = value; }
    }

    public virtual Signal<UpdateAutoAcceptCommand> UpdateAutoAccept
    {
        get { return _UpdateAutoAccept; }
        set { _UpdateAutoAccept = value; }
    }

    public virtual Signal<OpenCastleRushCommand> OpenCastleRush
    {
        get { return _OpenCastleRush; }
        set { _OpenCastleRush = value; }
    }

    public virtual Signal<UpdateDelegateCommand> UpdateDelegate
    {
        get { return _UpdateDelegate; }
        set { _UpdateDelegate = value; }
    }

    public virtual Signal<CheckGuildNameCommand> CheckGuildName
    {
        get { return _CheckGuildName; }
        set { _CheckGuildName = value; }
    }

    public virtual Signal<SortLoginAscendingCommand> SortLoginAscending
    {
        get { return _SortLoginAscending; }
        set { _SortLoginAscending = value; }
    }

    public virtual Signal<ResetRequestOutCommand> ResetRequestOut
    {
        get { return _ResetRequestOut; }
        set { _ResetRequestOut = value; }
    }

    public virtual Signal<LoadListHistoryCommand> LoadListHistory
    {
        get { return _LoadListHistory; }
        set { _LoadListHistory = value; }
    }

    public virtual Signal<SelectCreateIconCommand> SelectCreateIcon
    {
        get { return _SelectCreateIcon; }
        set { _SelectCreateIcon = value; }
    }

    public virtual Signal<LoadListRequestInCommand> LoadListRequestIn
    {
        get { return _LoadListRequestIn; }
        set { _LoadListRequestIn = value; }
    }

    public virtual Signal<SortCheckInAscendingCommand> SortCheckInAscending
    {
        get { return _SortCheckInAscending; }
        set { _SortCheckInAscending = value; }
    }

    public virtual Signal<UpdateIconCommand> UpdateIcon
    {
        get { return _UpdateIcon; }
        set { _UpdateIcon = value; }
    }

    /// <summary>
    /// HidePopupSelectIcon is the last of the forty-two signals. Its order here matches its place
    /// in Bind and in FillCommands.
    /// </summary>
    public virtual Signal<HidePopupSelectIconCommand> HidePopupSelectIcon
    {
        get { return _HidePopupSelectIcon; }
        set { _HidePopupSelectIcon = value; }
    }

    #endregion

    /// <summary>
    /// Creates every signal, wrapper and collection, in that order. Each call replaces all of them
    /// with new instances, so calling Bind again leaves any earlier subscriber attached to the old
    /// objects rather than the new ones.
    /// </summary>
    public override void Bind ()
    {
        // The base Bind runs first, before any member of this class exists. Base code that reaches
        // back into these virtual members during that call would therefore find them null.
        base.Bind ();

        // Signals are assigned through the virtual property setters, unlike the wrappers and
        // collections below. A subclass that overrides a command setter sees each new signal as it
        // is created.
        SearchGuild = new Signal<SearchGuildCommand> (this);
        GuildDelegate = new Signal<GuildDelegateCommand> (this);
        CheckIn = new Signal<CheckInCommand> (this);
        LoadListGuildWar = new Signal<LoadListGuildWarCommand> (this);
        GuildDelete = new Signal<GuildDeleteCommand> (this);
        CancelRequest = new Signal<CancelRequestCommand> (this);
        ShowNewbiePopup = new Signal<ShowNewbiePopupCommand> (this);
        LeaveGuild = new Signal<LeaveGuildCommand> (this);
        CheckShowGuildNewbie = new Signal<CheckShowGuildNewbieCommand> (this);
        GetGuildScreenStatus = new Signal<GetGuildScreenStatusCommand> (this);
        AutoJoinGuild = new Signal<AutoJoinGuildCommand> (this);
        ShowPopupSelectIcon = new Signal<ShowPopupSelectIconCommand> (this);
        ResignSubLeader = new Signal<ResignSubLeaderCommand> (this);
        GuildHistory = new Signal<GuildHistoryCommand> (this);
        SortCheckInDescending = new Signal<SortCheckInDescendingCommand> (this);
        CreateGuild = new Signal<CreateGuildCommand> (this);
        LoadListIcon = new Signal<LoadListIconCommand> (this);
        CheckNotification = new Signal<CheckNotificationCommand> (this);
        ShowReward = new Signal<ShowRewardCommand> (this);
        LoadListCastleRush = new Signal<LoadListCastleRushCommand> (this);
        SortLoginDescending = new Signal<SortLoginDescendingCommand> (this);
        CollectReward = new Signal<CollectRewardCommand> (this);
        LoadMemberList = new Signal<LoadMemberListCommand> (this);
        UpdateNotice = new Signal<UpdateNoticeCommand> (this);
        UpdateAbout = new Signal<UpdateAboutCommand> (this);
        LoadListCheckIn = new Signal<LoadListCheckInCommand> (this);
        RefuseRequest = new Signal<RefuseRequestCommand> (this);
        LoadListRequestOut = new Signal<LoadListRequestOutCommand> (this);
        AcceptIcon = new Signal<AcceptIconCommand> (this);
        GuildLevelUp = new Signal<GuildLevelUpCommand> (this);
        UpdateAutoAccept = new Signal<UpdateAutoAcceptCommand> (this);
        OpenCastleRush = new Signal<OpenCastleRushCommand> (this);
        UpdateDelegate = new Signal<UpdateDelegateCommand> (this);
        CheckGuildName = new Signal<CheckGuildNameCommand> (this);
        SortLoginAscending = new Signal<SortLoginAscendingCommand> (this);
        ResetRequestOut = new Signal<ResetRequestOutCommand> (this);
        LoadListHistory = new Signal<LoadListHistoryCommand> (this);
        SelectCreateIcon = new Signal<SelectCreateIconCommand> (this);
        LoadListRequestIn = new Signal<LoadListRequestInCommand> (this);
        SortCheckInAscending = new Signal<SortCheckInAscendingCommand> (this);
        UpdateIcon = new Signal<UpdateIconCommand> (this);
        HidePopupSelectIcon = new Signal<HidePopupSelectIconCommand> (this);

        // Wrappers are assigned straight to the backing fields, so overridden Property setters are
        // not called here. Each name string is the property name without the Property suffix, and
        // it has to be changed by hand if a property is renamed.
        _GuildScreenStatusProperty = new P<GuildScreenStatus> (this, "GuildScreenStatus");
        _OnLoadScreenProperty = new P<bool> (this, "OnLoadScreen");
        _AboutProperty = new P<string> (this, "About");
        _GuildInfoProperty = new P<GuildInfo> (this, "GuildInfo");
        _IsNewbieProperty = new P<bool> (this, "IsNewbie");
        _CreateGuildIconProperty = new P<long> (this, "CreateGuildIcon");
        _IconProperty = new P<long> (this, "Icon");
        _RequestInCountProperty = new P<int> (this, "RequestInCount");
        _PopupSelectIconVisibleProperty = new P<bool> (this, "PopupSelectIconVisible");
        _NoticeProperty = new P<string> (this, "Notice");
        _MemberCountProperty = new P<int> (this, "MemberCount");
        _SearchGuildNameProperty = new P<string> (this, "SearchGuildName");
        _CreateGuildNameProperty = new P<string> (this, "CreateGuildName");
        _CreateGuildAboutProperty = new P<string> (this, "CreateGuildAbout");
        _MemberInfoProperty = new P<GuildMember> (this, "MemberInfo");
        // RequestOutCount is the sixteenth and last wrapper. All sixteen fields declared at the
        // top are created in this block.
        _RequestOutCountProperty = new P<int> (this, "RequestOutCount");

        // Collections also bypass their virtual setters. Each name string equals the field name
        // without its leading underscore, and a rename does not update it.
        _ListCheckIn = new ModelCollection<GuildMemberRowViewModel> (this, "ListCheckIn");
        _ListCastleRush = new ModelCollection<GuildMemberRowViewModel> (this, "ListCastleRush");
        _SearchList = new ModelCollection<GuildSearchRowViewModel> (this, "SearchList");
        _ListSelectIcon = new ModelCollection<SelectIconItemViewModel> (this, "ListSelectIcon");
        _ListRequestIn = new ModelCollection<GuildMemberRowViewModel> (this, "ListRequestIn");
        _ListGuildWar = new ModelCollection<GuildMemberRowViewModel> (this, "ListGuildWar");
        _MemberList = new ModelCollection<GuildMemberRowViewModel> (this, "MemberList");
        _ListRequestOut = new ModelCollection<GuildSearchRowViewModel> (this, "ListRequestOut");
        // After this line all nine collections exist, so Bind is complete and every Value
        // accessor, collection accessor and Execute method can be used.
        _ListHistory = new ModelCollection<GuildHistoryRowViewModel> (this, "ListHistory");
    }

    /// <summary>
    /// Each Execute method builds a new command object with no constructor arguments and passes it
    /// to OnNext on its signal. Two calls in a row send two distinct objects. A call made before
    /// Bind throws a NullReferenceException because the signal is still null.
    /// </summary>
    public virtual void ExecuteSearchGuild () { SearchGuild.OnNext (new SearchGuildCommand ()); }
    public virtual void ExecuteGuildDelegate () { GuildDelegate.OnNext (new GuildDelegateCommand ()); }
    public virtual void ExecuteCheckIn () { CheckIn.OnNext (new CheckInCommand ()); }
    public virtual void ExecuteLoadListGuildWar () { LoadListGuildWar.OnNext (new LoadListGuildWarCommand ()); }
    public virtual void ExecuteGuildDelete () { GuildDelete.OnNext (new GuildDeleteCommand ()); }
    public virtual void ExecuteCancelRequest () { CancelRequest.OnNext (new CancelRequestCommand ()); }
    public virtual void ExecuteShowNewbiePopup () { ShowNewbiePopup.OnNext (new ShowNewbiePopupCommand ()); }
    public virtual void ExecuteLeaveGuild () { LeaveGuild.OnNext (new LeaveGuildCommand ()); }
    public virtual void ExecuteCheckShowGuildNewbie () { CheckShowGuildNewbie.OnNext (new CheckShowGuildNewbieCommand ()); }
    public virtual void ExecuteGetGuildScreenStatus () { GetGuildScreenStatus.OnNext (new GetGuildScreenStatusCommand ()); }
    public virtual void ExecuteAutoJoinGuild () { AutoJoinGuild.OnNext (new AutoJoinGuildCommand ()); }
    public virtual void ExecuteShowPopupSelectIcon () { ShowPopupSelectIcon.OnNext (new ShowPopupSelectIconCommand ()); }
    public virtual void ExecuteResignSubLeader () { ResignSubLeader.OnNext (new ResignSubLeaderCommand ()); }
    public virtual void ExecuteGuildHistory () { GuildHistory.OnNext (new GuildHistoryCommand ()); }
    public virtual void ExecuteSortCheckInDescending () { SortCheckInDescending.OnNext (new SortCheckInDescendingCommand ()); }
    /// <summary>
    /// The CreateGuildCommand is constructed empty here. CreateGuildName, CreateGuildAbout and
    /// CreateGuildIcon are not copied into it by this method.
    /// </summary>
    public virtual void ExecuteCreateGuild () { CreateGuild.OnNext (new CreateGuildCommand ()); }
    public virtual void ExecuteLoadListIcon () { LoadListIcon.OnNext (new LoadListIconCommand ()); }
    public virtual void ExecuteCheckNotification () { CheckNotification.OnNext (new CheckNotificationCommand ()); }
    public virtual void ExecuteShowReward () { ShowReward.OnNext (new ShowRewardCommand ()); }
    public virtual void ExecuteLoadListCastleRush () { LoadListCastleRush.OnNext (new LoadListCastleRushCommand ()); }
    public virtual void ExecuteSortLoginDescending () { SortLoginDescending.OnNext (new SortLoginDescendingCommand ()); }
    public virtual void ExecuteCollectReward () { CollectReward.OnNext (new CollectRewardCommand ()); }
    public virtual void ExecuteLoadMemberList () { LoadMemberList.OnNext (new LoadMemberListCommand ()); }
    public virtual void ExecuteUpdateNotice () { UpdateNotice.OnNext (new UpdateNoticeCommand ()); }
    public virtual void ExecuteUpdateAbout () { UpdateAbout.OnNext (new UpdateAboutCommand ()); }
    public virtual void ExecuteLoadListCheckIn () { LoadListCheckIn.OnNext (new LoadListCheckInCommand ()); }
    public virtual void ExecuteRefuseRequest () { RefuseRequest.OnNext (new RefuseRequestCommand ()); }
    public virtual void ExecuteLoadListRequestOut () { LoadListRequestOut.OnNext (new LoadListRequestOutCommand ()); }
    public virtual void ExecuteAcceptIcon () { AcceptIcon.OnNext (new AcceptIconCommand ()); }
    public virtual void ExecuteGuildLevelUp () { GuildLevelUp.OnNext (new GuildLevelUpCommand ()); }
    public virtual void ExecuteUpdateAutoAccept () { UpdateAutoAccept.OnNext (new UpdateAutoAcceptCommand ()); }
    public virtual void ExecuteOpenCastleRush () { OpenCastleRush.OnNext (new OpenCastleRushCommand ()); }
    public virtual void ExecuteUpdateDelegate () { UpdateDelegate.OnNext (new UpdateDelegateCommand ()); }
    /// <summary>
    /// CheckGuildName also sends a command built without arguments, so no guild name string is
    /// passed to it here.
    /// </summary>
    public virtual void ExecuteCheckGuildName () { CheckGuildName.OnNext (new CheckGuildNameCommand ()); }
    public virtual void ExecuteSortLoginAscending () { SortLoginAscending.OnNext (new SortLoginAscendingCommand ()); }
    public virtual void ExecuteResetRequestOut () { ResetRequestOut.OnNext (new ResetRequestOutCommand ()); }
    public virtual void ExecuteLoadListHistory () { LoadListHistory.OnNext (new LoadListHistoryCommand ()); }
    public virtual void ExecuteSelectCreateIcon () { SelectCreateIcon.OnNext (new SelectCreateIconCommand ()); }
    public virtual void ExecuteLoadListRequestIn () { LoadListRequestIn.OnNext (new LoadListRequestInCommand ()); }
    public virtual void ExecuteSortCheckInAscending () { SortCheckInAscending.OnNext (new SortCheckInAscendingCommand ()); }
    public virtual void ExecuteUpdateIcon () { UpdateIcon.OnNext (new UpdateIconCommand ()); }
    /// <summary>
    /// HidePopupSelectIcon only pushes its command. It does not set PopupSelectIconVisible itself.
    /// </summary>
    public virtual void ExecuteHidePopupSelectIcon () { HidePopupSelectIcon.OnNext (new HidePopupSelectIconCommand ()); }

    /// <summary>
    /// Wraps a signal and its name in a ViewModelCommandInfo. Every command here shares this one
    /// helper, so all of them are described the same way.
    /// </summary>
    private static ViewModelCommandInfo CommandInfo (string name, ISignal signal)
    {
        // ParameterType is set to typeof(void) for every entry. This matches the Execute methods,
        // none of which take an argument.
        return new ViewModelCommandInfo (name, signal) { ParameterType = typeof(void) };
    }

    /// <summary>
    /// Adds one entry per signal, forty-two in all, in the same order Bind creates them.
    /// </summary>
    protected override void FillCommands (List<ViewModelCommandInfo> list)
    {
        // Base entries are added first, so this class's commands follow whatever the base class
        // contributes.
        base.FillCommands (list);

        // Each signal is read through its virtual getter, which returns null until Bind has run,
        // so FillCommands gives real signals only after Bind. Each name string is typed separately
        // from the property and must be edited by hand on a rename.
        list.Add (CommandInfo ("SearchGuild", SearchGuild));
        list.Add (CommandInfo ("GuildDelegate", GuildDelegate));
        list.Add (CommandInfo ("CheckIn", CheckIn));
        list.Add (CommandInfo ("LoadListGuildWar", LoadListGuildWar));
        list.Add (CommandInfo ("GuildDelete", GuildDelete));
        list.Add (CommandInfo ("CancelRequest", CancelRequest));
        list.Add (CommandInfo ("ShowNewbiePopup", ShowNewbiePopup));
        list.Add (CommandInfo ("LeaveGuild", LeaveGuild));
        list.Add (CommandInfo ("CheckShowGuildNewbie", CheckShowGuildNewbie));
        list.Add (CommandInfo ("GetGuildScreenStatus", GetGuildScreenStatus));
        list.Add (CommandInfo ("AutoJoinGuild", AutoJoinGuild));
        list.Add (CommandInfo ("ShowPopupSelectIcon", ShowPopupSelectIcon));
        list.Add (CommandInfo ("ResignSubLeader", ResignSubLeader));
        list.Add (CommandInfo ("GuildHistory", GuildHistory));
        list.Add (CommandInfo ("SortCheckInDescending", SortCheckInDescending));
        list.Add (CommandInfo ("CreateGuild", CreateGuild));
        list.Add (CommandInfo ("LoadListIcon", LoadListIcon));
        list.Add (CommandInfo ("CheckNotification", CheckNotification));
        list.Add (CommandInfo ("ShowReward", ShowReward));
        list.Add (CommandInfo ("LoadListCastleRush", LoadListCastleRush));
        list.Add (CommandInfo ("SortLoginDescending", SortLoginDescending));
        list.Add (CommandInfo ("CollectReward", CollectReward));
        list.Add (CommandInfo ("LoadMemberList", LoadMemberList));
        list.Add (CommandInfo ("UpdateNotice", UpdateNotice));
        list.Add (CommandInfo ("UpdateAbout", UpdateAbout));
        list.Add (CommandInfo ("LoadListCheckIn", LoadListCheckIn));
        list.Add (CommandInfo ("RefuseRequest", RefuseRequest));
        list.Add (CommandInfo ("LoadListRequestOut", LoadListRequestOut));
        list.Add (CommandInfo ("AcceptIcon", AcceptIcon));
        list.Add (CommandInfo ("GuildLevelUp", GuildLevelUp));
        list.Add (CommandInfo ("UpdateAutoAccept", UpdateAutoAccept));
        list.Add (CommandInfo ("OpenCastleRush", OpenCastleRush));
        list.Add (CommandInfo ("UpdateDelegate", UpdateDelegate));
        list.Add (CommandInfo ("CheckGuildName", CheckGuildName));
        list.Add (CommandInfo ("SortLoginAscending", SortLoginAscending));
        list.Add (CommandInfo ("ResetRequestOut", ResetRequestOut));
        list.Add (CommandInfo ("LoadListHistory", LoadListHistory));
        list.Add (CommandInfo ("SelectCreateIcon", SelectCreateIcon));
        list.Add (CommandInfo ("LoadListRequestIn", LoadListRequestIn));
        list.Add (CommandInfo ("SortCheckInAscending", SortCheckInAscending));
        list.Add (CommandInfo ("UpdateIcon", UpdateIcon));
        // A new command needs a matching field, property, line in Bind, Execute method and entry
        // here. If the entry is left out, the signal still exists but is missing from this list.
        list.Add (CommandInfo ("HidePopupSelectIcon", HidePopupSelectIcon));
    }

    /// <summary>
    /// Lists all sixteen wrappers and then all nine collections, reading the backing fields
    /// directly. Overridden Property or collection getters are therefore bypassed here.
    /// </summary>
    protected override void FillProperties (List<ViewModelPropertyInfo> list)
    {
        // Base properties come first in the list, ahead of this class's entries.
        base.FillProperties (list);

        // GuildScreenStatus is the only entry whose third flag is true. Every other value wrapper
        // has all four flags false.
        list.Add (new ViewModelPropertyInfo (_GuildScreenStatusProperty, false, false, true, false));
        // The next fifteen wrapper entries all use four false flags. A new value wrapper of the
        // same kind would copy this pattern.
        list.Add (new ViewModelPropertyInfo (_OnLoadScreenProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_AboutProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_GuildInfoProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_IsNewbieProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_CreateGuildIconProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_IconProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_RequestInCountProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_PopupSelectIconVisibleProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_NoticeProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_MemberCountProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_SearchGuildNameProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_CreateGuildNameProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_CreateGuildAboutProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_MemberInfoProperty, false, false, false, false));
        list.Add (new ViewModelPropertyInfo (_RequestOutCountProperty, false, false, false, false));

        // All nine collection entries set the first two flags to true and the last two to false.
        // This pattern marks them apart from the value wrappers above.
        list.Add (new ViewModelPropertyInfo (_ListCheckIn, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_ListCastleRush, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_SearchList, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_ListSelectIcon, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_ListRequestIn, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_ListGuildWar, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_MemberList, true, true, false, false));
        list.Add (new ViewModelPropertyInfo (_ListRequestOut, true, true, false, false));
        // ListHistory closes the list. Its position matches the declaration order of the
        // collection fields, not the order in Bind.
        list.Add (new ViewModelPropertyInfo (_ListHistory, true, true, false, false));
    }
}
