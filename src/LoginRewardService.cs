/*
 * Decides whether a regular or an event login reward can be shown today, from master login reward
 * rows and the user's login state, and tracks the new-bonus stamp that HomeService sets. Results
 * go to a callback as a success flag, the reward row and a day index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class LoginRewardService : Service<LoginRewardService>
{
    public LoginRewardService()
    {

    }

    public void GetTodayReward(Action<bool, MasterLoginReward, int> callback)
    {
        UserInfo info = Service<UserInfoService>.Instance.UserInfo;
        List<MasterLoginReward> loginRewards = GetAllMasterModel();

        // Takes the first row whose newbie flag matches the user's and that is valid now, so the
        // list order decides between several matches.
        MasterLoginReward masterLoginReward = loginRewards.FirstOrDefault(x => x.ForNewBie == info.IsNewbieLoginBonus && x.IsValidNow());
        
        if (masterLoginReward == null)
        {
            UnityEngine.Debug.LogError("null master login reward: " + info.IsNewbieLoginBonus);
            callback(false, null, 0);
            return;
        }

        if (!TimeHelper.IsToday(info.LastReceiveLoginBonus))
        {
            callback(false, null, 0);
            return;
        }

        // The day count may range from 0 to Rewards.Count inclusive: with 7 rewards, 7 passes and
        // 8 fails.
        if (info.LoginBonusDayCount < 0 || info.LoginBonusDayCount > masterLoginReward.Rewards.Count)
        {
            callback(false, null, 0);
            return;
        }

        callback(true, masterLoginReward, info.LoginBonusDayCount);
    }

    public void GetTodayEventReward(Action<bool, MasterLoginReward, int> callback, bool checkNewDay = false)
    {
        UserInfo info = Service<UserInfoService>.Instance.UserInfo;
        UserLoginEvent userLoginEvent = DataService<long, UserData>.Instance.GetOne<UserLoginEvent>();

        if (userLoginEvent == null)
        {
            callback(false, null, 0);
            return;
        }

        var loginRewards = GetAllMasterModel();

        int n = loginRewards.Count;
        // The callback runs once for each row the user has a login event entry for, with true or
        // false per row, and not at all if there is no such row.
        for (int i = 0; i < n; i++)
        {
            LoginEvent loginEvent = userLoginEvent.GetLoginEvent(loginRewards[i].Id);
            if (loginEvent == null)
                continue;
            int count = loginEvent.count;
            var masterLoginReward = loginRewards[i];
            if (!masterLoginReward.LoginEvent || !masterLoginReward.IsValidNow())
            {
                callback(false, null, 0);
            }
            else
            {
                if (masterLoginReward == null)
                {
                    callback(false, null, 0);
                }
                else
                {
                    // The today check applies only when checkNewDay is set.
                    if (checkNewDay && !TimeHelper.IsToday(info.LastReceiveLoginBonus))
                    {
                        callback(false, null, 0);
                    }
                    else
                    {
                        // Here the count must be a valid index: with 7 rewards, 6 passes and 7
                        // fails.
                        if (count < 0 || count >= masterLoginReward.Rewards.Count)
                        {
                            callback(false, null, 0);
                        }
                        else
                        {
                            callback(true, masterLoginReward, count);
                        }
                    }
                }
            }


        }

    }

    public bool IsNewRewardToShow()
    {
        UserInfo info = Service<UserInfoService>.Instance.UserInfo;
        // True when the last bonus receipt falls on the same day as the stamp that HomeService
        // sets when the home check reports a login bonus.
        if (TimeHelper.IsSameDay(info.LastReceiveLoginBonus, Service<HomeService>.Instance.NewLoginRewardTime))
        {
            return true;
        }
        return false;
    }

    public bool IsNewLoginRewardToShow(long lastedTimeReceive)
    {
        if (TimeHelper.IsSameDay(lastedTimeReceive, Service<HomeService>.Instance.NewLoginRewardTime))
        {
            return true;
        }
        return false;
    }

    public void SaveShowRewardToday()
    {
        // Zeroes the stamp that IsNewRewardToShow and IsNewLoginRewardToShow compare against.
        Service<HomeService>.Instance.NewLoginRewardTime = 0;
    }

    public MasterLoginReward GetMasterModel(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterLoginReward>(id);
    }

    public List<MasterLoginReward> GetAllMasterModel()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterLoginReward>();
    }
}
