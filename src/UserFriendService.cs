/*
 * Answers friend questions from the locally held UserFriend records and wraps the server calls for
 * friend search, visits, fights and hero viewing. Each query reads every UserFriend through
 * DataService and picks records by FriendStatus and, for requests, by the Invited flag, so results
 * reflect what the data service holds at call time. Profile lists are built by passing those ids
 * to UserInfoAnotherService, which may answer from its cache or from the server. Limits and honor
 * timing come from the single MasterSettingFriend master record. InitEventData registers the
 * listener that clears battle helper caches when friend data changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;

public class UserFriendService : Service<UserFriendService> {
    // Friend timestamp
    public long FriendTimestamp;

    public void InitEventData() {
        // Null changes are ignored; any changed record with FRIEND status makes the battle deck
        // service clear its helper caches.
        var handle =
            DataService<long, UserData>.Instance.OnDataChange<UserFriend>(userFriend => {
                if (userFriend == null) return;
                if (userFriend.FriendStatus == FriendStatusTypeEnum.FRIEND) {
                    Service<UserBattleDeckService>.Instance.ClearCacheHelpers();
                }
            }, null);
        // The handle lives only in this closure, and removal is deferred to the service's release
        // actions; each call to InitEventData registers one more listener.
        ExecuteOnRelease(
            () => { DataService<long, UserData>.Instance.RemoveListener(handle); });
    }

    public long GetRemainHonorTime(long friendId) {
        // Example: next allowed time 10,000 and now 7,000 leave 3,000; once now passes that time
        // the negative difference is clamped to 0. An id with no record gets 0 from
        // GetNextHonorTime, so its result is also 0.
        var time = GetNextHonorTime(friendId) - TimeHelper.CurrentTimeStamp();
        if (time < 0) time = 0;
        return time;
    }

    public bool IsFriend(long friendId) {
        var friend = GetUserFriend(friendId);
        return friend != null && friend.FriendStatus == FriendStatusTypeEnum.FRIEND;
    }

    private UserFriend GetUserFriend(long friendId) {
        // FirstOrDefault returns the first record with this FriendId, or null when there is none;
        // every lookup scans all records.
        var friend =
            DataService<long, UserData>.Instance.GetAll<UserFriend>()
                .FirstOrDefault(x => x.FriendId == friendId);
        return friend;
    }

    public long GetNextHonorTime(long friendId) {
        var friend = GetUserFriend(friendId);
        // The next send time is LastTimeSendHonor plus EnableSendDuration times
        // TimeHelper.MILISECOND_IN_HOUR. Example: last 1,000 and duration 2 give 1,000 + 2 × that
        // factor.
        if (friend != null)
            return friend.LastTimeSendHonor +
                   GetEnableSendDuration() * TimeHelper.MILISECOND_IN_HOUR;
        // With no record, 0 is returned, so time checks see the id as past due; only the FRIEND
        // status check in CanSendHonor(long) rejects it.
        return 0;
    }

    /// <summary>
    /// A REQUEST record is a pending request in either direction, so it blocks a new add just like
    /// FRIEND does; with no record, or any other status, the add is allowed.
    /// </summary>
    public bool CanAddFriend(long friendId) {
        var friend = GetUserFriend(friendId);
        if (friend != null) {
            if (friend.FriendStatus == FriendStatusTypeEnum.REQUEST ||
                friend.FriendStatus == FriendStatusTypeEnum.FRIEND) {
                return false;
            }
        }

        return true;
    }

    public void GetFriendList(Action<List<UserInfo>> onSuccess) {
        // Only FRIEND records are included; the callback may run at once, before this method
        // returns, when every profile is already cached.
        var userFriends = GetListFriendId();
        Service<UserInfoAnotherService>.Instance.GetUserInfos(userFriends, onSuccess);
    }

    public List<long> GetListFriendId() {
        return DataService<long, UserData>.Instance.GetAll<UserFriend>()
                .Where(friend => friend.FriendStatus == FriendStatusTypeEnum.FRIEND)
                .Select(friend => friend.FriendId)
                .ToList();
    }

    /// <summary>
    /// Received requests are REQUEST records with Invited true, newest first. The order is only kept
    /// when every profile is already cached, because GetUserInfos appends fetched ones after cached
    /// ones.
    /// </summary>
    public void GetReceivingList(Action<List<UserInfo>> onSuccess) {
        var list =
            DataService<long, UserData>.Instance.GetAll<UserFriend>()
                .Where(friend => friend.FriendStatus == FriendStatusTypeEnum.REQUEST &&
                                 friend.Invited == true)
                .OrderByDescending(friend => friend.CreatedDate)
                .Select(friend => friend.FriendId)
                .ToList();
        Service<UserInfoAnotherService>.Instance.GetUserInfos(list, onSuccess);
    }

    public void GetSendingList(Action<List<UserInfo>> onSuccess) {
        var list = GetSendingListId();
        Service<UserInfoAnotherService>.Instance.GetUserInfos(list, onSuccess);
    }

    /// <summary>
    /// Sent requests are REQUEST records with Invited false, newest first. This list is also used for
    /// the request-out limit.
    /// </summary>
    public List<long> GetSendingListId() {
        return DataService<long, UserData>.Instance.GetAll<UserFriend>()
                .Where(friend => friend.FriendStatus == FriendStatusTypeEnum.REQUEST &&
                                 friend.Invited == false)
                .OrderByDescending(friend => friend.CreatedDate)
                .Select(friend => friend.FriendId)
                .ToList();
    }

    public void SearchFriend(string nickName, Action<List<UserInfo>> onSuccess) {
        // A null or empty nickname becomes a level 1 recommendation request, and recommended users
        // rejected by CanAddFriend (existing friends or pending requests either way) are removed
        // before the callback. Results of a nickname search are passed on unfiltered.
        if (string.IsNullOrEmpty(nickName)) {
            var req = new RecommendFriendRequest {Level = 1};
            req.Request<SearchFriendResponse>(response => {
                    response.UserInfos.RemoveAll(x => !CanAddFriend(x.UserId));
                    onSuccess(response.UserInfos);
                }
            );
        }
        else {
            var req = new SearchFriendRequest {Nickname = nickName};
            req.Request<SearchFriendResponse>(response => { onSuccess(response.UserInfos); }
            );
        }
    }

    public UserFriend GetFriendById(long friendId) {
        return GetUserFriend(friendId);
    }

    public void Attack(long UserId) {
        var request = new FightRequest();
        request.EnemyUserId = UserId;
        request.Request<FightResponse>(response =>
        {
            // A null or empty HeroList means no opponent data, so only a message is shown.
            // Otherwise the battle type, index 0 and review-off flag are set before the battle
            // manager takes the response and the prepare screen opens, so both see that state.
            if (response.HeroList != null && response.HeroList.Count > 0)
            {
                // Go to DeckPrepare
                Service<UserBattleDeckService>.Instance.CurrentBattleType =
                       MasterBattleType.BattleArenaFriend;
                Service<UserBattleDeckService>.Instance.Index = 0;
                Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;
                BattleManager.Instance.InputBattleArenaFriend(response);
                uFrameKernel.Instance.Publish(new OpenScreenCommand {
                    ContentType = typeof(HeroBattleDeckPrepareViewModel),
                    OnCreatedViewModel = vm => {
                    // Stamina is zeroed only when the created view model is a
                    // HeroBattleDeckPrepareViewModel; any other type is left untouched.
                    var m = vm as HeroBattleDeckPrepareViewModel;
                    if (m != null) m.Stamina = 0;
                }
                });
            }
            else
            {
                Service<GuildService>.Instance.ShowMessage(Localize.Get("NOT_FOUND_ENEMY_TO_PVP"));
            }

        });
    }

    public void GoHome(long userId) {
        // Two round trips: the profile is fetched fresh from the server, bypassing the cache, then
        // the visit request is sent, and only its response opens the friend screen.
        Service<UserInfoAnotherService>.Instance.RequestGetUserInfo(userId,
            info => { GoHome(userId, info.AvatarId, info.Level, info.Nickname, info.Description); });
    }

    private void GoHome(long userId, long avatarId, int level, string nickname, string description) {
        var req = new VisitFriendRequest {FriendId = userId};
        req.Request<FriendVisitResponse>(res => {
            uFrameKernel.Instance.Publish(new OpenScreenCommand {
                ContentType = typeof(FriendScreenViewModel),
                BeforeShow = (model) => {
                    var screenViewModel = (FriendScreenViewModel) model;
                    screenViewModel.UserId = userId;
                    screenViewModel.AvatarId = avatarId;
                    screenViewModel.Level = level;
                    screenViewModel.Nickname = nickname;
                    screenViewModel.ShowAdd = CanAddFriend(userId);
                    screenViewModel.AlreadyFriend = IsFriend(userId);
                    screenViewModel.FriendDeck = res;
                    screenViewModel.RemainSendPointTime = GetRemainHonorTime(userId);
                    screenViewModel.Description = description;
                }
            });
        });
    }

    public bool CanSendHonor(long friendId) {
        var friend = GetUserFriend(friendId);
        var nextTime = GetNextHonorTime(friendId);
        // True only for an existing FRIEND whose next send time is strictly earlier than now; a
        // next time exactly equal to now still gives false.
        return friend != null && friend.FriendStatus == FriendStatusTypeEnum.FRIEND &&
               nextTime < TimeHelper.CurrentTimeStamp();
    }

    #region REQUEST

    public void GetFriendHeroList(long friendId, Action<List<UserHero>> onSuccess) {
        var request = new ViewHeroRequest {FriendId = friendId};
        // Only ListHero from the response is handed to the callback.
        request.Request<FriendViewHeroesResponse>(res => { onSuccess(res.ListHero); });
    }

    #endregion REQUEST

    #region GET SETTING FRIEND

    public int GetMaxFriend() {
        // Each setting getter reads the MasterSettingFriend record again on every call; no value
        // is kept in this class.
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>().MaxFriend;
    }

    public int GetMaxRequestOut() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>().MaxRequestOut;
    }

    public int GetMaxRequestIn() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>().MaxRequestIn;
    }

    public int GetMaxAddPerDay() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>().MaxAddPerDay;
    }

    public int GetMaxDeletePerDay() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>().MaxDeletePerDay;
    }

    public int GetHonorOnSend() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>().HonorOnSend;
    }

    public int GetHonorOnReceive() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>()
                .HonorOnReceive;
    }

    public int GetEnableSendDuration() {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>()
                .EnableSendDuration;
    }

    public bool IsMaxFriend() {
        int friends = GetListFriendId().Count;
        // Example: with MaxFriend 50, having exactly 50 friends already counts as full, so the
        // limit applies at equality.
        return friends >= GetMaxFriend();
    }

    public bool IsMaxRequestOut() {
        // Only outgoing requests, REQUEST with Invited false, count toward MaxRequestOut; received
        // requests do not.
        var friendsOut = GetSendingListId().Count;
        return friendsOut >= GetMaxRequestOut();
    }

    #endregion GET SETTING FRIEND


    #region SHARE 

    public void ShareTwitter() {
        var s = DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>()
            .TwitterInviteMessage;
        Singleton<NativeHandler>.Instance.ShareTextTwitter(s, null, null);
    }

    public void ShareLine() {
        var s = DataService<long, MasterData>.Instance.GetOne<MasterSettingFriend>()
            .LineInviteMessage;
        // The last callback shows the FRIEND_APP_NOT_INSTALL message; the Twitter share passes no
        // such callback.
        Singleton<NativeHandler>.Instance.ShareTextLine(s, null, null,
            () => Service<GuildService>.Instance.ShowMessage(Localize.Get("FRIEND_APP_NOT_INSTALL")));
    }


    #endregion SHARE

    public bool CanSendHonor() {
        var list = GetListFriendId();
        // Returns true at the first friend with zero remaining honor time and false when there are
        // no friends. Zero remaining includes a next time equal to now, which CanSendHonor(long)
        // rejects.
        foreach (var friendId in list) {
            if (GetRemainHonorTime(friendId) == 0) {
                return true;
            }
        }

        return false;
    }

    public bool IsSendingRequest(long friendId) {
        var friend = GetUserFriend(friendId);
        // Only an outgoing pending request counts; an incoming request (Invited true) or a FRIEND
        // record gives false.
        return friend != null && friend.FriendStatus == FriendStatusTypeEnum.REQUEST &&
               friend.Invited == false;
    }

    public long GetDeltaTime(long time) {
        // Example: FriendTimestamp 9,000 and time 4,000 give 5,000. A time of 0 or below gives 0
        // instead of the whole timestamp.
        return time > 0 ? FriendTimestamp - time : 0;
    }
}
