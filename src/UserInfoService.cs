/*
 * Reads the player's UserInfo record from the shared DataService store and derives display values
 * from it and from UserMoney. The Increase and Decrease methods hand their continuations to
 * UpdateUserInfo, which here only invokes the success callback, so callers' continuations run
 * before the call returns. Stamina and arena keys regenerate by timestamp. UpdateStamina and
 * UpdateArenaKey credit whole intervals elapsed since the LastRestore stamps, the Sub methods
 * start the clock when leaving the full state, and the TimeToFull methods turn what is left into
 * seconds. CheckEndDate keeps CurrentDate at the start of the current day and runs the dungeon
 * reset before storing a new day.
 */
using System;
using UnityEngine;
using System.Linq;

public class UserInfoService : Service<UserInfoService>
{
    private UserHero _leader;
    /// <summary>
    /// Looked up in DataService on every access rather than cached in a field. Methods below mutate
    /// the returned object in place and then publish it with NotifyPut or UpdateUserInfo.
    /// </summary>
    public UserInfo UserInfo
    {
        get 
        {
            return DataService<long, UserData>.Instance.GetOne<UserInfo>();
        }
    }

    /// <summary>
    /// Resolves LeaderId through HeroService with no fallback. GetMyLeader instead falls back to
    /// any stored hero when the id is 0 or unknown.
    /// </summary>
    public UserHero Leader
    {
        get
        {
            return Service<HeroService>.Instance.GetUserHeroById(this.UserInfo.LeaderId);
        }
    }

    /// <summary>
    /// Does not read userInfo. It invokes onSuccess immediately when it is non-null, so each
    /// caller's continuation runs synchronously.
    /// </summary>
    public void UpdateUserInfo(UserInfo userInfo, Action onSuccess)
    {
        if(onSuccess != null)
            onSuccess();
    }

    #region Display Currency value

    public long GetUserIcon()
    {
        return this.UserInfo.AvatarId;
    }

    /// <summary>
    /// Ruby, castle points, gold, topaz and honor come from UserMoney and are cast to int. Stamina
    /// and exp come from UserInfo. Any other CurrencyType falls through to 0.
    /// </summary>
    public int GetCurrencyValue(CurrencyType currency)
    {
        var userinfo = UserInfo;
        var money = Service<UserMoneyService>.Instance.GetUserMoney();
        switch (currency)
        {
            case CurrencyType.Ruby:
                return (int)money.Ruby;
            case CurrencyType.Stamina:
                return userinfo.Stamina;
            case CurrencyType.CastlePoint:
                return (int)money.CastleRushPoint;
            case CurrencyType.Gold:
                return (int)money.Gold;
            case CurrencyType.Topaz:
                return (int)money.Topaz;
            case CurrencyType.Exp:
                return userinfo.Exp;
            case CurrencyType.Honor:
                return (int)money.Honor;
            default:
                break;
        }

        return 0;
    }

    #endregion

    #region Change user info

    public void IncreaseHonor(int add, Action<bool> callback = null)
    {
        UserInfo userInfo = this.UserInfo;
        this.UpdateUserInfo(userInfo, delegate()
        {
            if (callback != null)
            {
                callback(true);
            }
        });
    }

    /// <summary>
    /// IsMaxHonor uses &gt;= so reaching the cap counts, while IsOverMaxHonor uses &gt; and is true
    /// only strictly above it. For example, with a cap of 1000, honor 1000 is max but not over.
    /// </summary>
    public bool IsMaxHonor()
    {
        var money = Service<UserMoneyService>.Instance.GetUserMoney();
        return money.Honor >= MasterSettingService.MaxHonor;
    }

    public bool IsOverMaxHonor()
    {
        var money = Service<UserMoneyService>.Instance.GetUserMoney();
        return money.Honor > MasterSettingService.MaxHonor;
    }

    public void IncreaseGold(int value, string logLabel, Action<bool> callback = null)
    {
        UserInfo userInfo = this.UserInfo;
        this.UpdateUserInfo(userInfo, delegate()
        {
            if (callback != null)
            {
                callback(true);
            }
        });
    }

    /// <summary>
    /// Fails fast with callback(false) when value exceeds the current ruby balance, skipping
    /// UpdateUserInfo and analytics. A negative value always passes this check.
    /// </summary>
    public void DecreaseRuby(int value, string logLabel, Action<bool> callback = null)
    {
        var money = Service<UserMoneyService>.Instance.GetUserMoney();
        if (value > money.Ruby)
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            UserInfo userInfo = UserInfo;
            this.UpdateUserInfo(userInfo, delegate()
            {
                if (callback != null)
                {
                    callback(true);
                }
            });

            // The sign picks the analytics direction: a negative decrease is logged as a ruby
            // source and a positive one as a sink, with the magnitude from Math.Abs. Zero logs
            // nothing.
            if (value < 0)
            {
                GoogleAnalyticHelper.Instance.LogSourceRuby(logLabel, Math.Abs(value), userInfo.BoughtRuby, userInfo.FreeRuby);
            }
            else if (value > 0)
            {
                GoogleAnalyticHelper.Instance.LogSinkRuby(logLabel, Math.Abs(value), userInfo.BoughtRuby, userInfo.FreeRuby);
            }
        }
    }

    public void IncreaseRuby(int value, string logLabel, Action<bool> callback = null)
    {
        UserInfo userInfo = this.UserInfo;
        this.UpdateUserInfo(userInfo, delegate()
        {
            if (callback != null)
            {
                callback(true);
            }
        });

        
        // Mirror of DecreaseRuby: positive increases are sources and negative ones are sinks. For
        // example, value -50 logs a sink of 50, and zero logs nothing.
        if (value > 0)
        {
            GoogleAnalyticHelper.Instance.LogSourceRuby(logLabel, Math.Abs(value), userInfo.BoughtRuby, userInfo.FreeRuby);
        }
        else if (value < 0)
        {
            GoogleAnalyticHelper.Instance.LogSinkRuby(logLabel, Math.Abs(value), userInfo.BoughtRuby, userInfo.FreeRuby);
        }
    }

    public void IncreaseTopaz(int value, Action<bool> callback = null)
    {
        UserInfo userInfo = this.UserInfo;
        this.UpdateUserInfo(userInfo, delegate()
        {
            if (callback != null)
            {
                callback(true);
            }
        });
    }

    public void IncreaseCastleRushPoint(int point, Action onSuccess)
    {
        UserInfo userInfo = this.UserInfo;
        this.UpdateUserInfo(userInfo, onSuccess);
    }
    #endregion
    /// <summary>
    /// Sets the weekly quest reset stamp on the in-memory record, then passes it to UpdateUserInfo
    /// with an empty continuation. UpdateMonthTimeStamp does the same for the monthly stamp.
    /// </summary>
    public void UpdateWeekTimeStamp(long timeStamp)
    {
        UserInfo userInfo = this.UserInfo;
        userInfo.QuestWeekResetTimeStamp = timeStamp;
        this.UpdateUserInfo(userInfo, delegate()
        {
        });
    }


    public void UpdateMonthTimeStamp(long timeStamp)
    {
        UserInfo userInfo = this.UserInfo;
        userInfo.QuestMonthResetTimeStamp = timeStamp;
        this.UpdateUserInfo(userInfo, delegate()
        {
        });
    }

    /// <summary>
    /// Stores the room id on the in-memory UserInfo and as a string in PlayerPrefs under
    /// BattleMultiRoomId, without going through UpdateUserInfo. onComplete runs synchronously.
    /// </summary>
    public void SaveBattleMultiId(long value, Action onComplete = null)
    {
        var userinfo = UserInfo;
        userinfo.BattleMultiRoomId = value;
        PlayerPrefs.SetString("BattleMultiRoomId", value.ToString());
        if (onComplete != null)
            onComplete();
    }
    /// <summary>
    /// Check user info (new day)
    /// </summary>
    public void CheckEndDate(Action onComplete = null)
    {
        // A CurrentDate of 0 means no day has been recorded yet. That branch stores today's start
        // without running the dungeon reset.
        if (UserInfo.CurrentDate != 0)
        {
            long currentTime = TimeHelper.CurrentTimeStamp();
            // CurrentDate holds a day start, so the elapsed time is measured from midnight. For
            // example, the stored midnight plus 25 hours passes this check, while plus 23 hours
            // does not.
            if (currentTime - UserInfo.CurrentDate >= TimeUtil.MilisecondInDay)
            {
                Action nextProcess = delegate()
                {
                    // The day start is the current timestamp minus the milliseconds already
                    // elapsed today. For example, at 09:30 this subtracts 34200000 ms.
                    long time = currentTime - (long)TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds;
                    UserInfo.CurrentDate = time;
                    UpdateUserInfo(UserInfo, delegate()
                    {
                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    });
                };
                // The dungeon reset runs first, and the new date is saved only inside its
                // continuation, so onComplete waits on both. Until Reset calls nextProcess,
                // CurrentDate keeps its old value.
                Service<DungeonService>.Instance.Reset(nextProcess);

            }
            else
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }
        else
        {
            long currentTime = TimeHelper.CurrentTimeStamp();
            long time = currentTime - (long)TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds;
            UserInfo.CurrentDate = time;
            UpdateUserInfo(UserInfo, delegate()
            {
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }
    }


    #region Stamina Money
    /// <summary>
    /// Applies regeneration earned since the stored stamps to both stamina and arena keys.
    /// </summary>
    public void InitStamina()
    {
        UpdateStamina();
        UpdateArenaKey();
    }

    // Calc Stamina
    public void UpdateStamina()
    {
        // When stamina is full, LastRestoreStamina is zeroed to mark the regen clock as stopped;
        // SubStamina restarts it.
        if (UserInfo.Stamina >= UserInfo.MaxStamina)
        {
            UserInfo.LastRestoreStamina = 0;
            return;
        }

        var timeRestoreStamina = GameDefine.STAMINA_RECHARGE_STAMINA_MILISECONDS;

        // Get time passed
        var timePassed = (TimeHelper.CurrentTimeStamp() - UserInfo.LastRestoreStamina);

        // If user already logout, calc stamina record
        var staminaWillNeedRecord = timePassed / timeRestoreStamina;

        // If stamina not full, heal
        if (staminaWillNeedRecord > 0)
        {
            UserInfo.Stamina += (int)staminaWillNeedRecord;

            // Advances the stamp by whole intervals only, keeping the partial interval. For
            // example, with a 300000 ms interval and 700000 ms elapsed, 2 points are added and the
            // stamp moves 600000 ms, leaving 100000 ms toward the next point.
            var lastRestore = UserInfo.LastRestoreStamina + staminaWillNeedRecord * timeRestoreStamina;
            // Case over stamina, equal, need set rest time = 0;
            if (UserInfo.Stamina > UserInfo.MaxStamina)
            {
                // Clamped to max, and lastRestore becomes 0 so that a stopped clock is stored.
                UserInfo.Stamina = UserInfo.MaxStamina;
                lastRestore = 0;
            }
            // Case stamina full, start rest
            // LastRestoreStamina init with value = 0
            if (UserInfo.LastRestoreStamina == 0)
            {
                // When the old stamp was 0, timePassed was measured from epoch time, so the clock
                // restarts at now instead of taking lastRestore.
                UserInfo.LastRestoreStamina = TimeHelper.CurrentTimeStamp();
            }
            else
            {
                // Edit latest time require restore
                UserInfo.LastRestoreStamina = lastRestore;
            }
            // The record is published only when at least one point was credited.
            DataService<long, UserData>.Instance.NotifyPut<UserInfo>(UserInfo);
        }
    }

    /// <summary>
    /// Does not change Stamina itself. If stamina is at or above max when called, the regen clock
    /// starts now; UserInfo is published either way.
    /// </summary>
    public void SubStamina()
    {
        if (UserInfo.Stamina >= UserInfo.MaxStamina)
        {
            UserInfo.LastRestoreStamina = TimeHelper.CurrentTimeStamp();
        }
        DataService<long, UserData>.Instance.NotifyPut<UserInfo>(UserInfo);
    }

    public long TimeToFullStamina()
    {
        if (this.UserInfo.Stamina >= this.UserInfo.MaxStamina)
        {
            return 0;
        }
        
		// Seconds remaining are the missing points times the interval in seconds, minus whole
		// seconds since the last restore. For example, 3 missing points at 300 s each with 100 s
		// elapsed gives 800. Both timestamps are truncated to seconds separately.
		long fullStamina = (this.UserInfo.MaxStamina - this.UserInfo.Stamina) * GameDefine.STAMINA_RECHARGE_STAMINA_MILISECONDS / 1000;
		long diff = fullStamina - (TimeHelper.CurrentTimeStamp() / 1000 - this.UserInfo.LastRestoreStamina/1000);

        return diff;
    }

    /// <summary>
    /// total receives the whole time to full. The return value is that time modulo one interval,
    /// which is the seconds until the next point. For example, 800 s total with a 300 s interval
    /// returns 200.
    /// </summary>
    public long TimeToFullStaminaRound(out long total)
    {
        total = 0;
        // Only stamina strictly above max exits here. At exactly max, TimeToFullStamina returns 0,
        // so both outputs are still 0.
        if (UserInfo.Stamina > UserInfo.MaxStamina)
        {
            return 0;
        }
        
        var diff = TimeToFullStamina();
        total = diff;
        var timeRestoreStamina = GameDefine.STAMINA_RECHARGE_STAMINA_MILISECONDS / 1000;
        diff = diff % timeRestoreStamina;
        return diff;
    }
    #endregion Stamina value

    #region Stamina Arena
    /// <summary>
    /// Same as SubStamina, using the arena key cap from ArenaService's master setting.
    /// </summary>
    public void SubArenaKey()
    {
        if (UserInfo.ArenaKey >= Service<ArenaService>.Instance.MasteSettingrArena.MaxStamina)
        {
            UserInfo.LastRestoreArenaKey = TimeHelper.CurrentTimeStamp();
        }
        DataService<long, UserData>.Instance.NotifyPut<UserInfo>(UserInfo);
    }

    /// <summary>
    /// Same whole-interval crediting as UpdateStamina, but the interval comes from
    /// RefreshStaminaTime in minutes. For example, 5 minutes gives 300000 ms, and 650000 ms elapsed
    /// adds 2 keys.
    /// </summary>
    public void UpdateArenaKey()
    {
        var maxKey = Service<ArenaService>.Instance.MasteSettingrArena.MaxStamina;
        if (UserInfo.ArenaKey >= maxKey)
        {
            UserInfo.LastRestoreArenaKey = 0;
            return;
        }
        var timeRestoreStamina = Service<ArenaService>.Instance.MasteSettingrArena.RefreshStaminaTime * 60 * 1000; // minutes to miliseconds

        // Get time passed
		long deltaArenaTicks = TimeHelper.CurrentTimeStamp() - UserInfo.LastRestoreArenaKey;
        // If user already logout, calc stamina record
		long realArenaRestoreNum = deltaArenaTicks / timeRestoreStamina;

        // If stamina not full, heal
        if (realArenaRestoreNum > 0)
        {
            UserInfo.ArenaKey +=  (int)realArenaRestoreNum;

			long recentArenaRestoreTickStamp = UserInfo.LastRestoreArenaKey + realArenaRestoreNum * timeRestoreStamina;
            // Case over stamina, equal, need set rest time = 0;
            if (UserInfo.ArenaKey > maxKey)
            {
                UserInfo.ArenaKey = maxKey;
                recentArenaRestoreTickStamp = 0;
            }
            // Case stamina full, start rest
            // LastRestoreStamina init with value = 0
            if (UserInfo.LastRestoreArenaKey == 0)
            {
                UserInfo.LastRestoreArenaKey = TimeHelper.CurrentTimeStamp();
            }
            else
            {
                // Edit latest time require restore
                UserInfo.LastRestoreArenaKey = recentArenaRestoreTickStamp;
            }
            DataService<long, UserData>.Instance.NotifyPut<UserInfo>(UserInfo);
        }
    }

    /// <summary>
    /// Same seconds formula as TimeToFullStamina, using the arena cap and the arena interval.
    /// </summary>
    public long TimeToFullArenaKey()
    {
        var maxKey = Service<ArenaService>.Instance.MasteSettingrArena.MaxStamina;
        if (this.UserInfo.ArenaKey >= maxKey)
        {
            return 0;
        }

		int timeRestoreStamina = Service<ArenaService>.Instance.MasteSettingrArena.RefreshStaminaTime * 60 * 1000; // minutes to miliseconds
		long fullStamina = (maxKey - this.UserInfo.ArenaKey) * timeRestoreStamina / 1000;
		long diff = fullStamina - (TimeHelper.CurrentTimeStamp() / 1000 - this.UserInfo.LastRestoreArenaKey / 1000);

        return diff;
    }
    #endregion Stamina value

    #region User Exp
    /// <summary>
    /// Progress within the current level as a 0–100 percentage: exp past this level's requirement
    /// divided by the gap to the next level's. For example, requirements of 100 and 250 with 175
    /// exp give 75 / 150 * 100 = 50.
    /// </summary>
    public float GetUserInfoCurrentPercentEXP()
    {
        var setting = Service<MasterSettingService>.Instance.SettingPlayer;
        // Missing player settings yield 0 instead of throwing.
        if (setting == null || setting.Requires == null) return 0;

        var userExp = UserInfo.Exp;
        var userLevel = UserInfo.Level;

        // Levels at or beyond the number of Requires entries count as max level and show 0
        // progress. CheckUserInfoMaxLevel uses the same bound.
        if (userLevel >= setting.Requires.Count)
            return 0;

        var expFloor = userExp - Service<MasterSettingService>.Instance.GetPlayerRequireExpByLevel(userLevel);
        var expCeil = Service<MasterSettingService>.Instance.GetPlayerRequireExpByLevel(userLevel + 1) - Service<MasterSettingService>.Instance.GetPlayerRequireExpByLevel(userLevel);

        // Multiplying by 1f forces float division, and results outside 0–100 are clamped.
        var result = (expFloor * 1f / expCeil) * 100;
        if (result > 100)
            return 100;
        if (result < 0)
            return 0;

        return (float)result;
    }

    /// <summary>
    /// Returns false when settings are missing, so max level is only reported once Requires is
    /// loaded.
    /// </summary>
    public bool CheckUserInfoMaxLevel()
    {
        var setting = Service<MasterSettingService>.Instance.SettingPlayer;
        if (setting == null || setting.Requires == null) return false;

        var userLevel = UserInfo.Level;

        return userLevel >= setting.Requires.Count;
    }
    #endregion

    /// <summary>
    /// Increments only the in-memory record and does not publish it. Login reads TotalLogin right
    /// after calling this.
    /// </summary>
    public void IncreaseTotalLogin()
    {
        UserInfo userinfo = this.UserInfo;
        if (userinfo != null)
        {
            userinfo.TotalLogin++;
        }
    }

    /// <summary>
    /// A null filter passes. Otherwise every master condition must pass, so an empty condition list
    /// also passes.
    /// </summary>
    public bool CheckFilterCondition(UserFilter filter)
    {
        if (filter == null)
            return true;

        var conditions = filter.MasterFilterConditions;
        foreach (var condition in conditions)
        {
            if (!UserFilterService.CheckCondition(condition))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Any non-empty nickname counts as already changed.
    /// </summary>
    public bool AlreadyChangeNickname()
    {
        return !string.IsNullOrEmpty(UserInfo.Nickname);
    }

    /// <summary>
    /// Falls back to GetOne&lt;UserHero&gt; when LeaderId is 0 or no hero with that id exists. The
    /// callback runs synchronously and is invoked without a null check, so it must be supplied.
    /// </summary>
    public void GetMyLeader(Action<UserHero> callback)
    {
        if (UserInfo.LeaderId == 0)
        {
            UserHero userHero = DataService<long, UserData>.Instance.GetOne<UserHero>();
            callback(userHero);
        }
        else
        {
            UserHero userHero = DataService<long, UserData>.Instance.Get<UserHero>(UserInfo.LeaderId);
            if (userHero == null)
            {
                UserHero userHero2 = DataService<long, UserData>.Instance.GetOne<UserHero>();
                callback(userHero2);
            }
            else
            {
                callback(userHero);
            }
        }
    }

    /// <summary>
    /// Sends SetLeaderRequest with the hero's id and hands onComplete to the request. The local
    /// LeaderId is not written here.
    /// </summary>
    public void SetLeader(UserHero userHero, Action onComplete)
    {
        SetLeaderRequest request = new SetLeaderRequest();
        request.LeaderId = userHero.Id;
        request.Request(onComplete);
    }


}
