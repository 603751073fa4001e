/*
 * Drives the guild screen. It shows guild info and fills the search, outgoing request, member,
 * incoming request, check-in, castle rush and history lists from GuildService, and it reacts to
 * view model property changes through the *Changed overrides. Start subscribes to user guild data
 * changes and to named GuildEvent notifications, and queues removal of most of those listeners for
 * destroy. When the screen becomes visible, each tab's list is set to load the first time that tab
 * is opened. UpdateScreenStatus pulls the status from the service, writes it into the view model,
 * and then notifies OnRemoveGuild or OnApplyGuild so the listeners registered in Start redraw the
 * lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;
using com.lanbeto.aya2.flatbuffers.common;
using DG.Tweening;
using TMPro;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

public class GuildScreenView : GuildScreenViewBase
{
    /// <summary>
    /// These tab and group names must match the names configured on tabGroup, MasterOrSubMaster and
    /// MemberOrMaster, because every switch is looked up by string.
    /// </summary>
    private const string TabGroupSearch = "Search";
    private const string TabGroupEdit = "GuildEdit";
    private const string TabGroupGuildInfo = "GuildInfo";
    private const string MasterGroup = "Master";
    private const string SubMasterGroup = "SubMaster";
    
    
	public Image imgGuildIcon;
    public ObjectGroup guildStatusGroup;
    public Text MemberCount;
    public Text txtRequestCount;
    public Text txtGuildName;
    public Text txtOwnerName;
    public Text txtGuildPoint;
    public Text txtGuildLevel;
    public InputField inputNotice;
    public InputField inputAbout;
    public Image imgCreateGuildIcon;
    public TextMeshProUGUI txtPublic;
    public TextMeshProUGUI txtGoldRequire;
    public TabGroup tabGroup;
    public TextMeshProUGUI DelegateOnOffText;
    public Text RequestOutCount;
    public Slider sliderRemainTime;
    public Text txtRemainTime;
    public AnimButton btnCheck;
    public Image imgCheck;
    public Text txtMemberJoinLastDay;
    public Text txtMemberJoinToday;
    public Text txtCreateGuildDesc;
    public SortHandler SortHandler;
    public TabGroup statusTabGroup;
    public InputField inputCreateGuildName;
    public Sprite defaultGuildIcon;
    public InputField inputCreateGuildAbout;
    public Image DelegateDarkImage;
    public Image imgPublicDark;
    public GameObject ButtonDelegateOnOff;
    public GameObject btnGuildNewbie;
    public InputField InputSearch;
    public LoopVerticalScrollRect ListSearch;
    public LoopVerticalScrollRect ListRequestOut;
    public LoopVerticalScrollRect ListMember;
    public LoopVerticalScrollRect ListRequestIn;
    public LoopVerticalScrollRect ListCheckIn;
    public LoopVerticalScrollRect ListCastleRush;
    public LoopVerticalScrollRect ListHistory;
    public ObjectGroup MemberOrMaster;
    public ObjectGroup MasterOrSubMaster;

    /// <summary>
    /// Cached search rows. SearchGuild replaces the whole list, the OnApplyGuild listener filters
    /// it in place, and OnRemoveGuild redraws it without a new request.
    /// </summary>
    private List<GuildSearchRowData> _listSearchData = new List<GuildSearchRowData>();
    /// <summary>
    /// Holds incoming join requests and, for a master, editable member rows as well. Each sort
    /// method reorders this list, reassigns it and then pushes it to ListRequestIn.
    /// </summary>
    private List<GuildMemberRowData> _listRequestIn = new List<GuildMemberRowData>();
    /// <summary>
    /// Mirrors the view model's visibility and is set in VisibleChanged.
    /// </summary>
    public bool Visible { get; private set; }
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // Starts the one-second refresh loop for the remaining-time slider and text.
        StartCoroutine(CheckRemainTime());
    }

    protected override void Start()
    {
        base.Start();
        
        // Changes that arrive while the screen is hidden, or that carry a null guild, are ignored.
        // MEMBER refreshes the status and the outgoing requests. Any other state shows its notice
        // first, and KICKED or DISBANDED also rerun the search so the list no longer reflects the
        // old guild.
        DataService<long, UserData>.Instance.OnDataChange<UserGuild>(delegate(UserGuild obj)
        {
            if (GuildScreen.Visible && obj != null)
            {
                var state = (GuildState)obj.State;
                if (state == GuildState.MEMBER)
                {
                    UpdateScreenStatus();
                    LoadListRequestOut();
                }
                else
                {
                    CheckNotifyGuildState(state);
                    if (state == GuildState.KICKED || state == GuildState.DISBANDED)
                    {
                        //Reset list
                        SearchGuild();
                    }
                }
            }
        }, eventHolder:this);
        
        // Only the "CheckIn" and "Login" sort names do anything, and both act on the incoming
        // request list. Any other name is silently ignored.
        SortHandler.OnSort = delegate(string sortName, SortDirection direction)
        {
            switch (sortName)
            {
                case "CheckIn":
                    if (direction == SortDirection.Ascending)
                        SortCheckInAscending();
                    else
                        SortCheckInDescending();
                    break;
                case "Login":
                    if (direction == SortDirection.Ascending)
                        SortLoginAscending();
                    else
                        SortLoginDescending();
                    break;
            }
        };
        
        // Opening the Create tab always resets the form: name and about are cleared and the icon
        // goes back to the default sprite.
        tabGroup.OnSwitchGroup = delegate(string groupName)
        {
            if (groupName == "Create")
            {
                inputCreateGuildName.text = string.Empty;
                imgCreateGuildIcon.sprite = defaultGuildIcon;
                inputCreateGuildAbout.text = string.Empty;
            }
        };
        
        
        // A second OnApplyGuild listener is registered below. This one empties the outgoing
        // request list and resets its counter to zero.
        EventNotifier<GuildEvent>.Instance.Listen("OnApplyGuild", ResetRequestOut);
        
        // Redraws the search list from the cached rows without sending a new search request.
        var removListener = EventNotifier<GuildEvent>.Instance.Listen("OnRemoveGuild", delegate
        {
            ListSearch.SetListAfterOneFrame<GuildSearchRowData>(_listSearchData);
        });
        
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(removListener);
        });
        
        // After joining, this drops the row whose guild id matches GuildService.GuildId from the
        // cached results, then redraws. Rows with no guild info are kept.
        var applyListener = EventNotifier<GuildEvent>.Instance.Listen("OnApplyGuild", delegate
        {
            this._listSearchData.RemoveAll(item =>
                item.GuildInfo != null && item.GuildInfo.Id == Service<GuildService>.Instance.GuildId);
            ListSearch.SetListAfterOneFrame<GuildSearchRowData>(_listSearchData);
        });
        
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(applyListener);
        });
        
        // Each of the named events below reloads one list or the status, and each listener is
        // removed when the view is destroyed.
        var requestOutListener = EventNotifier<GuildEvent>.Instance.Listen("LoadListRequestOut", LoadListRequestOut);
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(requestOutListener);
        });
        
        var requestInListener = EventNotifier<GuildEvent>.Instance.Listen("LoadListRequestIn", LoadListRequestIn);
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(requestInListener);
        });
        
        var loadMemberListener = EventNotifier<GuildEvent>.Instance.Listen("LoadListMember", LoadListMember);
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(loadMemberListener);
        });
        
        var checkInListener = EventNotifier<GuildEvent>.Instance.Listen("CheckIn", LoadListCheckIn);
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(checkInListener);
        });
        
        var updateStatusListener = EventNotifier<GuildEvent>.Instance.Listen("UpdateScreenStatus", UpdateScreenStatus);
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(updateStatusListener);
        });
        
        // Leaving a guild reruns the search so the screen goes back to a fresh search list.
        var leaveGuildListener = EventNotifier<GuildEvent>.Instance.Listen("LeaveGuildSuccess", SearchGuild);
        this.QueueOnDestroy(delegate
        {
            EventNotifier<GuildEvent>.Instance.Remove(leaveGuildListener);
        });
    }
    

    public override void AfterShow()
    {
        base.AfterShow();
        
        // Marks guild as the current feature for the maintenance service each time the screen
        // finishes showing.
        Service<MaintenanceService>.Instance.SetCurrentFeature(FeatureDefine.GUILD);
    }

    /// <summary>
    /// Loops until the coroutine is stopped or the object is destroyed. It refreshes only while the
    /// view model exists and is visible, and checks once per second either way.
    /// </summary>
    private IEnumerator CheckRemainTime()
    {
        while (true)
        {
            //Only when enable and visible
            if (GuildScreen != null && GuildScreen.Visible)
            {
                UpdateRemainTime();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private void UpdateRemainTime()
    {
        // The slider takes the service's percentage value directly, and the text shows the
        // remaining time span formatted by Formatter.
        sliderRemainTime.value = Service<GuildService>.Instance.GetPercentTime();
        txtRemainTime.text = Formatter.FormatTimeSpan(Service<GuildService>.Instance.GetRemainTime());
    }
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Besides the per-listener removals queued in Start, this also clears the shared
        // GuildEvent notifier.
        EventNotifier<GuildEvent>.Instance.Clear();
    }

    public override void CreateGuildNameChanged(string arg1)
    {
        base.CreateGuildNameChanged(arg1);
        // The two controls flip together. For example, an empty name shows imgCheck and makes
        // btnCheck non-interactable, while "abc" hides imgCheck and enables the button.
        imgCheck.enabled = string.IsNullOrEmpty(arg1);
        btnCheck.Interactable = !string.IsNullOrEmpty(arg1);
    }

    public override void MemberInfoChanged(GuildMember arg1)
    {
        base.MemberInfoChanged(arg1);

        // A null member leaves the previous delegate text and dark image unchanged.
        if (arg1 != null)
        {
            DelegateOnOffText.text = arg1.DelegateOn ? Localize.Get("DELEGATE_ON") : Localize.Get("DELEGATE_OFF");
            DelegateDarkImage.enabled = !arg1.DelegateOn;
        }
    }

    public override void CreateGuildIconChanged(long arg1)
    {
        base.CreateGuildIconChanged(arg1);

        // Icon ids of zero or below skip loading and keep the current sprite.
        if (arg1 > 0)
            AssetLoaderManager.Instance.LoadSprite(arg1, spr => SetImage(imgCreateGuildIcon, spr));
    }

    public override void GuildInfoChanged(GuildInfo arg1)
    {
        base.GuildInfoChanged(arg1);

        // A null guild leaves every field showing its previous values.
        if (arg1 != null)
        {
            txtGuildName.text = arg1.Name;
            txtOwnerName.text = arg1.OwnerName;
            // Newbie guilds show no point text at all. Other guilds feed PointInt into the
            // localized format.
            txtGuildPoint.text = arg1.NewbieGuild
                ? string.Empty
                : string.Format(Localize.Get("FORMAT_GUILD_POINT"), arg1.PointInt);
            // For example, level 5 is shown as "Lv5".
            txtGuildLevel.text = $"Lv{arg1.Level}";
            inputNotice.text = arg1.Notice;
            inputAbout.text = arg1.About;

            //Load Icon here
            AssetLoaderManager.Instance.LoadSprite(arg1.Icon, spr => SetImage(imgGuildIcon, spr));

            txtPublic.text = arg1.Publish ? Localize.Get("GUILD_PUBLIC_ON") : Localize.Get("GUILD_PUBLIC_OFF");
            imgPublicDark.enabled = !arg1.Publish;
            txtMemberJoinLastDay.text = arg1.YesterdayCheckedIn.ToString();
            txtMemberJoinToday.text = arg1.TodayCheckedIn.ToString();

            // Hidden whenever guild info arrives. IsNewbieChanged may show it again.
            btnGuildNewbie.SetActive(false);
                
            // Refreshes the remaining time at once instead of waiting for the next coroutine tick.
            UpdateRemainTime();
        }
    }

    public override void IconChanged(long arg1)
    {
        base.IconChanged(arg1);

        if (arg1 > 0)
            AssetLoaderManager.Instance.LoadSprite(arg1, spr => SetImage(imgGuildIcon, spr));
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        Visible = arg1;

        // On show, the creation requirements are refreshed, any pending guild state notice is
        // shown, and list loads are set up for first tab switches. Hiding does nothing beyond
        // updating Visible.
        if (arg1)
        {
            var currentGoldRequired = Formatter.FormatNumber(Service<GuildService>.Instance.GetGoldRequired());
            txtGoldRequire.text = currentGoldRequired;
            // The description takes the formatted gold amount and the required level as its two
            // format arguments.
            txtCreateGuildDesc.text = string.Format(Localize.Get("CREATE_GUILD_DESCRIPTION"), currentGoldRequired, Service<GuildService>.Instance.GetLevelRequire());
            CheckNotifyGuildState(Service<GuildService>.Instance.State);
            
			// If Search is already the current tab, no switch will happen, so the lists load right
			// away. Otherwise they wait for the first switch to Search.
			if (tabGroup.CurrentGroupName == TabGroupSearch)
			{
				SearchGuild();
                LoadListRequestOut();
			}
            else
            {
                tabGroup.OnFirstSwitch(TabGroupSearch, () =>
                {
                    SearchGuild();
                    LoadListRequestOut();
                });
            }

            // On the first visit to Status, the CheckIn sub-tab is forced and its list loaded. The
            // castle rush list waits for the first switch to its own sub-tab.
            tabGroup.OnFirstSwitch("Status", delegate
            {
                statusTabGroup.Switch("CheckIn", false, false);
                LoadListCheckIn();
                statusTabGroup.OnFirstSwitch("CastleRush", LoadListCastleRush);
            });

            tabGroup.OnFirstSwitch("History", LoadListHistory);
            
            // Published on every show, not only the first.
            Publish(new CheckClearQuestCommand());
        }
    }

    public override void GuildScreenStatusChanged(GuildScreenStatus arg1)
    {
        base.GuildScreenStatusChanged(arg1);
        // The status enum's name selects the object group, so the group names must match the enum
        // member names.
        guildStatusGroup.Switch(arg1.ToString());
        // Both inputs start disabled, and only the Master case enables them again.
        inputNotice.enabled = false;
        inputAbout.enabled = false;
        switch (arg1)
        {
            case GuildScreenStatus.None:
                // Status None sends the screen back to the Search tab.
                tabGroup.Switch(TabGroupSearch, false, false);
                break;
            case GuildScreenStatus.Member:
                tabGroup.Switch(TabGroupGuildInfo, false, false);
                LoadListMember();
                // The delegate button is hidden for newbie guilds.
                ButtonDelegateOnOff.SetActive(!Service<GuildService>.Instance.GuildInfo.NewbieGuild);
                break;
            // This case also covers sub masters. MasterOrSubMaster picks the group, and incoming
            // requests load on the first switch to the edit tab.
            case GuildScreenStatus.Master:
                //Swtich sub master
                tabGroup.Switch(TabGroupGuildInfo, false, false);
                LoadListMember();
                inputNotice.enabled = true;
                inputAbout.enabled = true;
                MasterOrSubMaster.Switch(Service<GuildService>.Instance.IsSubMaster() ? SubMasterGroup : MasterGroup);
                Service<GuildService>.Instance.ClearNotificationRequest();
                tabGroup.OnFirstSwitch(TabGroupEdit, LoadListRequestIn);
                break;
        }

        // For None, MemberOrMaster keeps whichever group it showed before.
        if (arg1 != GuildScreenStatus.None)
            MemberOrMaster.Switch(arg1.ToString());
    }

    public override void IsNewbieChanged(bool arg1)
    {
        base.IsNewbieChanged(arg1);
        // Shown only for a newbie who is not in a guild. For example, a newbie already in a guild
        // keeps it hidden.
        btnGuildNewbie.SetActive(arg1 && !Service<GuildService>.Instance.IsInGuild());
    }

    public void SearchGuild()
    {
        // The search uses whatever text is currently in InputSearch. The callback builds a new
        // list, so the listeners that reuse _listSearchData always see the latest results.
        Service<GuildService>.Instance.SearchGuild(InputSearch.text, delegate (List<GuildInfo> listGuild)
        {
            _listSearchData = new List<GuildSearchRowData>();
            foreach (var item in listGuild)
            {
                var temp = new GuildSearchRowData()
                {
                    GuildScreen = GuildScreen,
                    GuildInfo = item,
                    ViewType = SearchRowType.Search
                };
                _listSearchData.Add(temp);
            }
            ListSearch.SetListAfterOneFrame<GuildSearchRowData>(_listSearchData);
        });

    }

    public void LoadListRequestOut()
    {
            // The counter uses the number of guilds returned, so it always matches the rows that
            // were drawn.
            Service<GuildService>.Instance.GetListRequestOut(delegate(List<GuildInfo> listGuild)
            {
                var listData = new List<GuildSearchRowData>();
                foreach (var item in listGuild)
                {
                    var temp = new GuildSearchRowData()
                    {
                        GuildScreen = GuildScreen,
                        GuildInfo = item,
                        ViewType = SearchRowType.Request
                    };
                    listData.Add(temp);
                }
                ListRequestOut.SetListAfterOneFrame<GuildSearchRowData>(listData);
                UpdateRequestOutCount(listGuild.Count);
            });
    }

    void ResetRequestOut()
    {
        // Clears the rows immediately without asking the service again.
        ListRequestOut.ClearCells();
        UpdateRequestOutCount(0);
    }
    
    void UpdateRequestOutCount(int count)
    {
        // For example, 2 requests with a maximum of 5 are passed as 2 and 5 to the localized
        // format.
        RequestOutCount.text = string.Format(Localize.Get("FORMAT_REQUEST_JOIN_GUILD"), count,
                Service<GuildService>.Instance.GetMaxRequestOut());
    }

    private void LoadListMember()
    {
        var listData = new List<GuildMemberRowData>();
        var listMember = Service<GuildService>.Instance.GetListMember();
        foreach (var member in listMember)
        {
            listData.Add(CreateMemberRow(member, MemberViewType.Member));
        }
        // The member list is built from data the service already holds, with no callback, and is
        // applied when the list is enabled.
        ListMember.SetListOnEnable<GuildMemberRowData>(listData);
        // For example, 12 members with a maximum of 30 displays "12/30".
        MemberCount.text = string.Format("{0}/{1}", listMember.Count, Service<GuildService>.Instance.GetMaxMember());
    }
    
    /// <summary>
    /// The check-in marker appears only on the user's own row in the plain member view. Request,
    /// edit and other views never show it.
    /// </summary>
    GuildMemberRowData CreateMemberRow(GuildMember member, MemberViewType viewType)
    {
        var checkInRow = new GuildMemberRowData()
        {
            GuildMember = member,
            MemberViewType = viewType,
            ShowCheckIn = Service<GuildService>.Instance.IsMine(member) && viewType == MemberViewType.Member
        };
        return checkInRow;
    }

    public void CreateGuild()
    {
        // The form values are read from the view model, not from the input fields.
        var action = new CreateGuildAction()
        {
            GuildName = GuildScreen.CreateGuildName,
            Icon = GuildScreen.CreateGuildIcon,
            About = GuildScreen.CreateGuildAbout
        };

        // On success the user becomes master. Name and about are cleared but the chosen icon is
        // kept.
        action.Execute(delegate
        {
            GuildScreen.GuildScreenStatus = GuildScreenStatus.Master;
            GuildScreen.GuildInfo = Service<GuildService>.Instance.GuildInfo;
            GuildScreen.CreateGuildName = string.Empty;
            GuildScreen.CreateGuildAbout = string.Empty;
            LoadListMember();
        });
    }

    public void LoadListRequestIn()
    {
        // Join requests come first. A master then also gets every member except the owner as an
        // Edit row. The counter counts requests only; for example, 3 requests with a maximum of 10
        // shows "3/10" however many Edit rows follow.
        Service<GuildService>.Instance.GetListRequestIn(delegate(List<GuildMember> list)
        {
            _listRequestIn = new List<GuildMemberRowData>();
            foreach (var member in list)
            {
                _listRequestIn.Add(CreateMemberRow(member, MemberViewType.Request));
            }
            if(Service<GuildService>.Instance.IsMaster())
            {
                foreach(var member in Service<GuildService>.Instance.GetListMember())
                {
                    if (member.UserId != Service<GuildService>.Instance.GuildInfo.OwnerId)
                    {
                        _listRequestIn.Add(CreateMemberRow(member, MemberViewType.Edit));
                    }
                }
            }
            txtRequestCount.text = $"{list.Count}/{Service<GuildService>.Instance.GetMaxRequestIn()}";
            // This sort also pushes the list to ListRequestIn, so the list is first drawn ordered
            // by last login, newest first.
            SortLoginDescending();
        });
    }

    #region Sort
    private void SortCheckInAscending()
    {
        // OrderBy is stable, so rows with equal check-in times keep their current relative order.
        _listRequestIn = _listRequestIn.OrderBy(item => item.GuildMember.CheckInTime).ToList();
        ListRequestIn.SetListAfterOneFrame<GuildMemberRowData>(_listRequestIn);
    }

    private void SortCheckInDescending()
    {
        _listRequestIn = _listRequestIn.OrderByDescending(item => item.GuildMember.CheckInTime).ToList();
        ListRequestIn.SetListAfterOneFrame<GuildMemberRowData>(_listRequestIn);
    }

    private void SortLoginAscending()
    {
        _listRequestIn = _listRequestIn.OrderBy(item => item.GuildMember.GetLastLoginTime()).ToList();
        ListRequestIn.SetListAfterOneFrame<GuildMemberRowData>(_listRequestIn);
    }

    private void SortLoginDescending()
    {
        _listRequestIn = _listRequestIn.OrderByDescending(item => item.GuildMember.GetLastLoginTime()).ToList();
        ListRequestIn.SetListAfterOneFrame<GuildMemberRowData>(_listRequestIn);
    }
    #endregion
    
    private void LoadListCastleRush()
    {
        // The list is created before the request and filled only inside the callback.
        var listData = new List<GuildMemberRowData>();
        Service<GuildService>.Instance.GetListCastleRush(delegate (List<GuildMember> list)
        {
            foreach (var member in list)
            {
                listData.Add(CreateMemberRow(member, MemberViewType.CastleRush));
            }
            ListCastleRush.SetListAfterOneFrame<GuildMemberRowData>(listData);
        });
    }

    private void LoadListCheckIn()
    {
        var listData = new List<GuildMemberRowData>();

        // The not-checked-in members come straight from the service, so this list is filled
        // without a callback.
        var listMember = Service<GuildService>.Instance.GetListNotCheckIn();
        foreach (var member in listMember)
        {
            listData.Add(CreateMemberRow(member, MemberViewType.NotCheckIn));
        }
        ListCheckIn.SetListAfterOneFrame<GuildMemberRowData>(listData);        
    }

    private void LoadListHistory()
    {
        Service<GuildService>.Instance.GetListHistory(delegate(List<GuildHistoryInfo> list)
        {
            // History entries are passed to the list as they are, with no row wrapper.
            ListHistory.SetListAfterOneFrame<GuildHistoryInfo>(list);
        });
    }

    private void UpdateScreenStatus()
    {
        // Status None notifies OnRemoveGuild. Any other status notifies OnApplyGuild, which
        // empties the outgoing requests and filters the search results.
        Service<GuildService>.Instance.GetUserGuildStatus(delegate(GuildStatusInfo statusInfo)
        {
            GuildScreen.GuildScreenStatus = statusInfo.Status;
            GuildScreen.IsNewbie = statusInfo.IsNewbie;
            GuildScreen.GuildInfo = Service<GuildService>.Instance.GuildInfo;
            GuildScreen.MemberInfo = Service<GuildService>.Instance.GetMineMember();
            if(statusInfo.Status == GuildScreenStatus.None)
            {
                EventNotifier<GuildEvent>.Instance.Notify("OnRemoveGuild");
            }
            else
            {
                EventNotifier<GuildEvent>.Instance.Notify("OnApplyGuild");
            }
        });
    }

    private void CheckNotifyGuildState(GuildState guildState)
    {
        // Each listed state shows a localized notice whose callback resets that state. Any other
        // state, such as MEMBER, shows nothing.
        switch (guildState)
        {
            case GuildState.KICKED:
                Service<GuildService>.Instance.ShowMessage(Localize.Get("GUILD_NOTIFY_KICK"),
                    () => ResetStateGuild(guildState));
                break;
            case GuildState.DISBANDED:
                Service<GuildService>.Instance.ShowMessage(Localize.Get("GUILD_NOTIFY_DISBAND"),
                    () => ResetStateGuild(guildState));
                break;
            case GuildState.DELEGATED_MASTER:
                var master = string.Empty;
                Service<GuildService>.Instance.ShowMessage(
                    string.Format(Localize.Get("GUILD_NOTIFY_DELEGATE_MASTER"), master),
                    () => ResetStateGuild(guildState));
                break;
            case GuildState.DELEGATED_SUB_MASTER:
                Service<GuildService>.Instance.ShowMessage(Localize.Get("GUILD_NOTIFY_DELEGATE_SUB_MASTER"),
                    () => ResetStateGuild(guildState));
                break;
            case GuildState.DISMISSAL_SUB_MASTER:
                Service<GuildService>.Instance.ShowMessage(Localize.Get("GUILD_NOTIFY_DISMISSAL_SUB_MASTER"),
                    () => ResetStateGuild(guildState));
                break;
            case GuildState.AUTO_DISMISSAL_MASTER:
                Service<GuildService>.Instance.ShowMessage(Localize.Get("GUILD_NOTIFY_AUTO_DISMISS_MASTER"),
                    () => ResetStateGuild(guildState));
                break;
            case GuildState.AUTO_DELEGATED_MASTER:
                Service<GuildService>.Instance.ShowMessage(Localize.Get("GUILD_NOTIFY_AUTO_DELEGATE_MASTER"),
                    () => ResetStateGuild(guildState));
                break;
        }
    }
    
    void ResetStateGuild(GuildState state)
    {
        // If the service still reports the state the notice was about, a reset request is sent and
        // the status refreshes after it. Otherwise the state has already moved on, so only the
        // status is refreshed.
        if (Service<GuildService>.Instance.State == state)
        {
            var request = new ResetStateGuildRequest();
            request.Request(UpdateScreenStatus);
        }
        else
        {
            UpdateScreenStatus();
        }
    }
}
