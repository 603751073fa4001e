using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;

/// <summary>
/// The player's guild: the guild and its members as last fetched, the guild state of the user data,
/// the guild settings of the master data, and the guild requests that the screens, rows and actions
/// share.
/// </summary>
public class GuildService : Service<GuildService>
{
    private GuildInfo _guildInfo;
    private List<GuildMember> _listMember = new List<GuildMember>();

    /// <summary>
    /// Null while the player is in no guild.
    /// </summary>
    public GuildInfo GuildInfo
    {
        get { return _guildInfo; }
    }

    public List<GuildMember> ListMember
    {
        get { return _listMember; }
    }

    /// <summary>
    /// 0 while the player is in no guild.
    /// </summary>
    public long GuildId
    {
        get { return _guildInfo != null ? _guildInfo.Id : 0; }
    }

    /// <summary>
    /// The state of the user's guild data (NONE when there is none): a kick, a disband or a
    /// delegation stays there until ResetStateGuildRequest clears it.
    /// </summary>
    public GuildState State
    {
        get
        {
            var userGuild = DataService<long, UserData>.Instance.GetAll<UserGuild>().FirstOrDefault();
            return userGuild != null ? (GuildState) userGuild.State : GuildState.NONE;
        }
    }

    private MasterSettingGuild Setting
    {
        get { return DataService<long, MasterData>.Instance.GetOne<MasterSettingGuild>(); }
    }

    private long MyUserId
    {
        get { return Service<UserInfoService>.Instance.UserInfo.UserId; }
    }

    #region guild and members

    public bool IsInGuild()
    {
        return _guildInfo != null;
    }

    public bool IsMaster()
    {
        return _guildInfo != null && _guildInfo.OwnerId == MyUserId;
    }

    public bool IsSubMaster()
    {
        var mine = GetMineMember();
        return mine != null && mine.SubMaster;
    }

    public bool IsMine(GuildMember member)
    {
        return member != null && member.UserId == MyUserId;
    }

    public GuildMember GetMineMember()
    {
        return _listMember.FirstOrDefault(IsMine);
    }

    public List<GuildMember> GetListMember()
    {
        return _listMember;
    }

    /// <summary>
    /// Only the player's own row can check in, once a day.
    /// </summary>
    public bool CanCheckIn(GuildMember member)
    {
        return IsMine(member) && !TimeHelper.IsToday(member.CheckInTime);
    }

    public List<GuildMember> GetListNotCheckIn()
    {
        return _listMember.Where(member => !TimeHelper.IsToday(member.CheckInTime)).ToList();
    }

    /// <summary>
    /// The other members who accept to be delegated the guild.
    /// </summary>
    public List<GuildMember> GetListDelegateOn()
    {
        return _listMember.Where(member => member.DelegateOn && !IsMine(member)).ToList();
    }

    public List<GuildMember> ParseListMember(Dictionary<string, object> dict)
    {
        return Parser.GetListModel<GuildMember>(dict, "members") ?? new List<GuildMember>();
    }

    /// <summary>
    /// Keeps the guild and members of the response (its members point back to the guild).
    /// </summary>
    public void ApplyGuild(GetGuildInfoResponse response, Action onSuccess)
    {
        _guildInfo = response.Guild;
        _listMember = response.Members ?? new List<GuildMember>();
        ActionUtil.Execute(onSuccess);
    }

    public void RemoveGuild(Action onSuccess)
    {
        _guildInfo = null;
        _listMember = new List<GuildMember>();
        ActionUtil.Execute(onSuccess);
    }

    /// <summary>
    /// A response with a guild is applied: Master for its owner, else Member; one without removes
    /// the guild: None.
    /// </summary>
    public void GetGuildStatus(GetGuildInfoResponse response, Action<GuildStatusInfo> callback)
    {
        Action done = () =>
        {
            var status = !IsInGuild() ? GuildScreenStatus.None : IsMaster() ? GuildScreenStatus.Master : GuildScreenStatus.Member;
            ActionUtil.Execute(callback, new GuildStatusInfo { Status = status, IsNewbie = response.Newbie });
        };
        if (response.Guild != null)
            ApplyGuild(response, done);
        else
            RemoveGuild(done);
    }

    public void GetUserGuildStatus(Action<GuildStatusInfo> callback)
    {
        var request = new GetUserGuildRequest();
        request.Request<GetGuildInfoResponse>(response => GetGuildStatus(response, callback));
    }

    public void GetGuildInfo(long guildId, Action<GetGuildInfoResponse> callback)
    {
        var request = new GetGuildInfoRequest { GuildId = guildId };
        request.Request<GetGuildInfoResponse>(callback);
    }

    public void ReloadListMember(Action onSuccess)
    {
        var request = new GetListMemberRequest();
        request.Request<GetListMemberResponse>(response =>
        {
            _listMember = response.ListMember ?? new List<GuildMember>();
            foreach (var member in _listMember)
                member.GuildInfo = _guildInfo;
            ActionUtil.Execute(onSuccess);
        });
    }

    #endregion

    #region lists of the screen

    public void SearchGuild(string name, Action<List<GuildInfo>> callback)
    {
        var request = new SearchGuildRequest { Name = name };
        request.Request<SearchGuildResponse>(response => ActionUtil.Execute(callback, response.ListGuild ?? new List<GuildInfo>()));
    }

    public void GetListRequestOut(Action<List<GuildInfo>> callback)
    {
        var request = new GetListOutRequest();
        request.Request<GetRequestOutResponse>(response => ActionUtil.Execute(callback, response.ListGuild ?? new List<GuildInfo>()));
    }

    public void GetListRequestIn(Action<List<GuildMember>> callback)
    {
        var request = new GetListInRequest();
        request.Request<GetRequestInResponse>(response => ActionUtil.Execute(callback, response.ListMember ?? new List<GuildMember>()));
    }

    public void GetListCastleRush(Action<List<GuildMember>> callback)
    {
        var request = new GetGuildCastleRushStatusRequest();
        request.Request<GetGuildCastleRushStatusResponse>(response => ActionUtil.Execute(callback, response.Members ?? new List<GuildMember>()));
    }

    public void GetListHistory(Action<List<GuildHistoryInfo>> callback)
    {
        var request = new GuildHistoryRequest { GuildId = GuildId };
        request.Request<GuildHistoryResponse>(response => ActionUtil.Execute(callback, response.ListHistory ?? new List<GuildHistoryInfo>()));
    }

    public void GetListGuildIcon(Action<List<long>> callback)
    {
        var setting = Setting;
        ActionUtil.Execute(callback, setting != null && setting.Icons != null ? setting.Icons : new List<long>());
    }

    /// <summary>
    /// The check-in rewards of the guild's level.
    /// </summary>
    public List<MasterGuildReward> GetListGuildReward()
    {
        var setting = Setting;
        if (setting == null || setting.Rewards == null)
            return new List<MasterGuildReward>();
        return setting.Rewards.Where(reward => _guildInfo == null || reward.Level == _guildInfo.Level).ToList();
    }

    public string ConvertHistoryAction(GuildHistoryAction action, string userName)
    {
        return string.Format(Localize.Get("GUILD_HISTORY_" + action.ToString().ToUpper()), userName);
    }

    #endregion

    #region changes

    public void CancelRequest(long guildId, Action onSuccess)
    {
        var request = new CancelGuildRequest { GuildId = guildId };
        request.Request<EmptyApiResponse>(response => ActionUtil.Execute(onSuccess));
    }

    public void ChangeAbout(string about)
    {
        var request = new UpdateAboutRequest { About = about };
        request.Request<EmptyApiResponse>(response =>
        {
            if (_guildInfo != null) _guildInfo.About = about;
        });
    }

    public void ChangeNotice(string notice)
    {
        var request = new UpdateNoticeRequest { Notice = notice };
        request.Request<EmptyApiResponse>(response =>
        {
            if (_guildInfo != null) _guildInfo.Notice = notice;
        });
    }

    /// <summary>
    /// A name that can't be taken comes back as the request's error.
    /// </summary>
    public void CheckGuildName(string name)
    {
        var request = new CheckNameRequest { Name = name };
        request.Request<EmptyApiResponse>(response => ShowMessage(Localize.Get("GUILD_NAME_AVAILABLE")));
    }

    public void ChangeLeader(GuildMember member, Action onSuccess)
    {
        var request = new DelegateMasterGuildRequest { MemberId = member.UserId };
        request.Request<EmptyApiResponse>(response =>
        {
            if (_guildInfo != null)
            {
                _guildInfo.OwnerId = member.UserId;
                _guildInfo.OwnerName = member.Nickname;
            }
            ActionUtil.Execute(onSuccess);
        });
    }

    public void DelegateOnOff(bool status, Action<GuildMember> onSuccess)
    {
        var request = new DelegateOnOffRequest { IsDelegateOn = status };
        request.Request<EmptyApiResponse>(response =>
        {
            var mine = GetMineMember();
            if (mine != null) mine.DelegateOn = status;
            ActionUtil.Execute(onSuccess, mine);
        });
    }

    /// <summary>
    /// The guild badge (join requests) is cleared once the master has seen the requests.
    /// </summary>
    public void ClearNotificationRequest()
    {
        var badge = Service<BadgeNumService>.Instance.GetBadge(BadgeNumType.GUILD_ALL);
        if (badge != null && badge.Clean())
            DataService<long, UserData>.Instance.Put<UserBadgeNum>(badge, () => { });
    }

    /// <summary>
    /// While the user's guild data is in the given state, the notice shows, and the state is reset
    /// on the server when it is closed; then onDone runs (at once in any other state).
    /// </summary>
    public void CheckNotifyGuildState(GuildState state, string content, Action onDone)
    {
        if (State != state)
        {
            ActionUtil.Execute(onDone);
            return;
        }
        ShowMessage(content, () =>
        {
            var request = new ResetStateGuildRequest();
            request.Request<EmptyApiResponse>(response => ActionUtil.Execute(onDone));
        });
    }

    public void ShowMessage(string message, Action onOk = null)
    {
        RequestHelper.ShowMessage(message, onOk);
    }

    #endregion

    #region settings

    public int GetMaxMember()
    {
        var setting = Setting;
        return setting != null ? setting.MaxMember : 0;
    }

    public int GetMaxRequestIn()
    {
        var setting = Setting;
        return setting != null ? setting.MaxRequestIn : 0;
    }

    public int GetMaxRequestOut()
    {
        var setting = Setting;
        return setting != null ? setting.MaxRequestOut : 0;
    }

    /// <summary>
    /// The gold that creating a guild costs.
    /// </summary>
    public int GetGoldRequired()
    {
        var setting = Setting;
        return setting != null ? setting.CreatePrice : 0;
    }

    /// <summary>
    /// The player level at which the guild opens.
    /// </summary>
    public int GetLevelRequire()
    {
        var feature = Service<UnlockFeatureService>.Instance.GetMasterUnlockFeaturesByType(UnlockFeatureType.Guild);
        return feature != null ? feature.UnlockLevel : 0;
    }

    /// <summary>
    /// The guild points that reaching the given level takes.
    /// </summary>
    public int GetLevelUpRequirePoint(int level)
    {
        var setting = Setting;
        if (setting == null || setting.RequirePoints == null)
            return 0;
        var point = setting.RequirePoints.FirstOrDefault(p => p.Level == level);
        return point != null ? point.Point : 0;
    }

    public int GetUpdateIconPrice()
    {
        var setting = Setting;
        return setting != null ? setting.UpdateIconPrice : 0;
    }

    public bool CanUpdateIcon()
    {
        return Service<UserMoneyService>.Instance.GetUserMoney().Ruby >= GetUpdateIconPrice();
    }

    /// <summary>
    /// The newbie guild is offered to a player in no guild who has not been offered it yet.
    /// </summary>
    public bool CanShowGuildNewbie()
    {
        return !IsInGuild() && Service<UserMetaService>.Instance.GetShowGuildNewbieCount() == 0;
    }

    /// <summary>
    /// The time left until the day's check-in ends.
    /// </summary>
    public TimeSpan GetRemainTime()
    {
        var remain = TimeHelper.BeginOfToday().AddDays(1) - TimeHelper.GetDateTime();
        return remain > TimeSpan.Zero ? remain : TimeSpan.Zero;
    }

    /// <summary>
    /// The part of the day's check-in time still left, from 1 at the day's start to 0 at its end.
    /// </summary>
    public float GetPercentTime()
    {
        return (float) (GetRemainTime().TotalMilliseconds / TimeHelper.MILISECOND_IN_DAY);
    }

    #endregion
}
