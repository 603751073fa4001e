/*
 * Turns user ids into UserInfo profiles and fetches leader and helper heroes from the server.
 * Profile lookups use a per-service dictionary cache: GetUserInfos serves cached entries, requests
 * only the missing ids in one batch, stores the reply and then answers, while RequestGetUserInfo
 * always goes to the server and leaves the cache alone. The leader methods fill a request, convert
 * the returned leader data into a UserHero through BattleModelService and pass it to the caller's
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public class UserInfoAnotherService : Service<UserInfoAnotherService> {
    /// <summary>
    /// Keyed by UserId. This class only adds or replaces entries, so a cached profile is served
    /// again without refetching.
    /// </summary>
    private readonly Dictionary<long, UserInfo> _cache = new Dictionary<long, UserInfo>();

    public void RequestGetUserInfo(List<long> listId, Action<List<UserInfo>> onSuccess) {
        var req = new GetUserInfosRequest {UserIds = listId};
        // The list is passed on exactly as the server returns it, and nothing is written to the
        // cache.
        req.Request<GetUserInfosResponse>(res => { onSuccess(res.UserInfos); }
        );
    }

    public void RequestGetUserInfo(long userId, Action<UserInfo> onSuccess) {
        // The single-id form yields the first returned profile, or null when the reply is empty.
        RequestGetUserInfo(new List<long> {userId}, list => { onSuccess(list.FirstOrDefault()); });
    }

    public void GetUserInfos(List<long> listId, Action<List<UserInfo>> onSuccess) {
        var listResult = new List<UserInfo>();
        var listSendRequest = new List<long>();
        // Cached profiles go into the result in input order; missing ids are gathered for one
        // batch request.
        foreach (var userId in listId) {
            var userInfo = GetCache(userId);
            if (userInfo == null) {
                listSendRequest.Add(userId);
            }
            else listResult.Add(userInfo);
        }

        // Fetched profiles are appended after the cached ones. Example: ids [1,2,3] with only 2
        // cached give [2, then 1 and 3 in server order]. With nothing missing, including an empty
        // id list, onSuccess runs at once and no request is sent.
        if (listSendRequest.Count > 0) {
            RequestGetUserInfo(listSendRequest, list => {
                SetCache(list);
                listResult.AddRange(list);
                onSuccess(listResult);
            });
        }
        else onSuccess(listResult);
    }

    public void GetUserInfo(long userId, Action<UserInfo> callback) {
        GetUserInfos(new List<long> {userId},
                list => callback(list.FirstOrDefault()));
    }

    public UserInfo GetCache(long userId) {
        if (_cache.ContainsKey(userId)) return _cache[userId];
        return null;
    }

    public void SetCache(List<UserInfo> userInfos) {
        foreach (var userInfo in userInfos) {
            // A later profile with the same UserId overwrites the earlier entry.
            _cache[userInfo.UserId] = userInfo;
        }
    }

    //___________________GET LEADER_________________________
    public void GetLeader(long userId, SummonFriendType group, MasterBattleType battleType,  Action<UserHero> onComplete,
        Action onError) {
        var request = new LeaderRequest();
        request.LeaderDataRequest.UserId = userId;
        request.LeaderDataRequest.SummonFriendType = group;
        request.LeaderDataRequest.BattleType = battleType;

        request.Request<LeaderResponse>(leader => {
            var hero = Service<BattleModelService>.Instance
                .GetUserHeroFromLeaderDataResponse(leader.LeaderDataResponse);
            onComplete?.Invoke(hero);
        }, e => onError?.Invoke());
    }

    public void GetLeaderDetail(long userId, Action<UserHero> onComplete, Action error) {
        var request = new GetLeaderDetailRequest();
        request.UserId = userId;

        request.Request<LeaderResponse>(leader => {
            var hero = Service<BattleModelService>.Instance
                                              .GetUserHeroFromLeaderDataResponse(
                                                   leader.LeaderDataResponse);
            onComplete?.Invoke(hero);
        }, e => error());
    }
    
    public bool CanGetLeadersHelper() {
        // Helpers are offered only in campaign, dungeon and castle rush battles; any other current
        // battle type gives false.
        if (Service<UserBattleDeckService>.Instance.CurrentBattleType ==
            MasterBattleType.BattleCampaign ||
            Service<UserBattleDeckService>.Instance.CurrentBattleType ==
            MasterBattleType.BattleDungeon ||
            Service<UserBattleDeckService>.Instance.CurrentBattleType ==
            MasterBattleType.BattleCastleRush)
            return true;
        return false;
    }

    public void GetLeadersHelper(Action<List<LeaderHelper>> onComplete) {
        var request = new LeadersHelperRequest();
        request.Request<LeadersHelperResponse>(response => {
            List<LeaderHelper> temp = new List<LeaderHelper>();
            foreach (var leaderHelper in response.Recommends) {
                // Each helper is tagged with its source group before merging, which changes the
                // response objects themselves; recommends go in first, then friends.
                leaderHelper.SummonFriendType = SummonFriendType.Recommend;
                temp.Add(leaderHelper);
            }

            foreach (var leaderHelper in response.Friends) {
                leaderHelper.SummonFriendType = SummonFriendType.Friend;
                temp.Add(leaderHelper);
            }

            SortLeadersHelper(temp);
            if (onComplete != null) {
                onComplete(temp);
            }
        }, null);
    }

    public void SortLeadersHelper(List<LeaderHelper> leaders) {
        leaders.Sort(delegate(LeaderHelper x, LeaderHelper y) {
            // Ascending LastSupportedTime puts the smallest value first; List.Sort is not stable,
            // so ties may come back in any order.
            return x.LastSupportedTime.CompareTo(y.LastSupportedTime);
        });
    }
}
