/*
 * Picks the status bar setting for the current screen and formats the values the bar displays.
 * Setting CurrentType resolves a StatusBarSetting from master settings using the view model type's
 * name, with fallbacks to home or default settings. The result is copied into one shared setting
 * object, which is then passed to every type-change listener. Load subscribes to user info, money
 * and dungeon data changes, and each change calls every data-change listener, which can then read
 * values through GetValue. Listeners are only added, never removed, and a new one is called right
 * away when a setting or user info is already available.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;

public class StatusBarService : Service<StatusBarService> {
    private const string PostfixViewModel = "ViewModel";
    private const string FormatOneValue = "{0}";
    private const string FormatTwoValue = "{0}/{1}";
    private const string DefaultValue = "0";
    private const string HomePageKey = "HomePage";

    /// <summary>
    /// Listeners receive this same object every time. OnTypeChanged copies new values into it
    /// rather than replacing it, so a held reference always shows the latest setting.
    /// </summary>
    private StatusBarSetting _setting = new StatusBarSetting();
    private IDataService<long> _service;
    private UserInfo _userInfo;
    private UserMoney _userMoney;
    private UserDungeonData _userDungeonData;

    private readonly List<Action<StatusBarSetting>> _changeTypeActions = new List<Action<StatusBarSetting>>();
    private readonly List<Action> _changeDataActions = new List<Action>();

    public StatusBarService() {
        _setting = StatusBarSetting.StatusBarHome;
    }

    public StatusBarSetting CurrentSetting {
        get { return _setting; }
    }

    /// <summary>
    /// The three subscriptions are removed through ExecuteOnRelease when the service is released.
    /// Data-change listeners are only notified after this has run.
    /// </summary>
    public void Load() {
        _service = DataService<long, UserData>.Instance;

        EventListener listener1 = _service.OnDataChange<UserInfo>(OnUserInfoChanged);
        EventListener listener2 = _service.OnDataChange<UserMoney>(OnUserMoneyChanged);
        EventListener listener3 = _service.OnDataChange<UserDungeonData>(OnUserDungeonChanged);

        ExecuteOnRelease(() => {
            _service.RemoveListener(listener1);
            _service.RemoveListener(listener2);
            _service.RemoveListener(listener3);
        });
    }

    /// <summary>
    /// Cached on first read from UserInfoService, and replaced whenever a UserInfo change arrives.
    /// </summary>
    public UserInfo UserInfo {
        get {
            if(_userInfo == null)_userInfo = Service<UserInfoService>.Instance.UserInfo;
            return _userInfo;
        }
    }

    private Type _type;

    public Type CurrentType {
        get {
            return _type;
        }
        // Any assignment, even of the same type, reapplies the setting and notifies listeners.
        set {
            _type = value;
            OnTypeChanged(_type);
        }
    }

    private StatusBarSetting GetSettingByKey(string key) {
        if(key == null) return null;
        var setting = Service<MasterSettingService>.Instance.SettingStatusBar;
        return setting != null ? setting.GetSetting(key) : null;
    }

    private StatusBarSetting GetSettingByType(Type arg1) {
        if(arg1 == null) return null;
        // Every "ViewModel" in the full type name is removed, so ShopMenuViewModel gives the key
        // ShopMenu. A namespace, if present, stays in the key.
        var key = arg1.ToString().Replace(PostfixViewModel, string.Empty);
        return GetSettingByKey(key);
    }

    private StatusBarSetting GetSettingBattleType(MasterBattleType battleType) {
        Type type = null;
        switch(battleType) {
            case MasterBattleType.BattleCampaign:
                type = typeof(AdventureMapViewModel);
                break;
            case MasterBattleType.BattleCastleTower:
                type = typeof(CastleTowerViewModel);
                break;
            case MasterBattleType.BattleDungeon:
                type = typeof(DungeonViewModel);
                break;
            case MasterBattleType.BattleArena:
                type = typeof(ArenaViewModel);
                break;
        }
        // Battle types not listed leave type null, so the result is null.
        return GetSettingByType(type);
    }

    /// <summary>
    /// A null type tries the HomePage setting and then StatusBarHome, and an unknown type gets
    /// StatusBarDefault. On the deck-prepare screen, the current battle's screen setting is applied
    /// instead, but Title and Name still come from the deck screen's own setting.
    /// </summary>
    private void OnTypeChanged(Type arg1) {
        var setting = GetSettingByType(arg1);
        if(setting == null) {
            if(arg1 == null) {
                setting = GetSettingByKey(HomePageKey);
                if(setting == null) setting = StatusBarSetting.StatusBarHome;
            } else {
                setting = StatusBarSetting.StatusBarDefault;
            }
        }
        if(_setting == null) _setting = new StatusBarSetting();
        if(arg1 == typeof(HeroBattleDeckPrepareViewModel)) {
            var settingBattle = GetSettingBattleType(Service<UserBattleDeckService>.Instance.CurrentBattleType);
            if(settingBattle != null) {
                _setting.ApplySetitng(settingBattle);
                _setting.Title = setting.Title;
                _setting.Name = setting.Name;
            } else {
                _setting.ApplySetitng(setting);
            }
        } else {
            _setting.ApplySetitng(setting);
        }
        foreach(var action in _changeTypeActions) {
            action(_setting);
        }
    }

    private void OnUserInfoChanged(UserInfo userInfo) {
        _userInfo = userInfo;
        foreach(var action in _changeDataActions) {
            action();
        }
    }

    private void OnUserMoneyChanged(UserMoney userMoney) {
        _userMoney = userMoney;
        foreach(var action in _changeDataActions) {
            action();
        }
    }

    /// <summary>
    /// Dungeon data is not stored here; DungeonService is read when values are formatted.
    /// </summary>
    private void OnUserDungeonChanged(UserDungeonData userDungeonData) {
        foreach(var action in _changeDataActions) {
            action();
        }
    }

    public void RegisterTypeChange(Action<StatusBarSetting> onChange) {
        _changeTypeActions.Add(onChange);
        // The new listener gets the current setting at once instead of waiting for the next type
        // change.
        if(_setting != null) onChange(_setting);
    }

    public void RegisterDataChange(Action onChange) {
        _changeDataActions.Add(onChange);
        // Reading UserInfo here can fill the cache from UserInfoService.
        if(UserInfo != null) onChange();
    }

    /// <summary>
    /// Item types not listed give "0". Money is fetched from UserMoneyService on every call.
    /// </summary>
    public string GetValue(StatusBarItemType type) {
        var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        switch(type) {
            case StatusBarItemType.CommonStamina:
                return string.Format(FormatTwoValue, UserInfo.Stamina, UserInfo.MaxStamina);
            case StatusBarItemType.ArenaStamina:
                return GetArenaStamina();
            case StatusBarItemType.Ruby:
                return string.Format(FormatOneValue, userMoney.Ruby);
            case StatusBarItemType.Gold:
                return string.Format(FormatOneValue, userMoney.Gold);
            case StatusBarItemType.Topaz:
                return string.Format(FormatOneValue, userMoney.Topaz);
            case StatusBarItemType.Honor:
                return string.Format(FormatOneValue, userMoney.Honor);
            case StatusBarItemType.CastleRushPoint:
                return string.Format(FormatOneValue, userMoney.CastleRushPoint);
            case StatusBarItemType.DungeonCommonPoint:
                return string.Format(FormatOneValue, Service<DungeonService>.Instance.GetCommonPoint());
        }
        return DefaultValue;
    }

    private string GetArenaStamina() {
        var maxSt = 0;
        // The maximum stays 0 when no arena setting exists, so ArenaKey 3 shows "3/0".
        if(Service<MasterSettingService>.Instance.SettingArena != null) maxSt = Service<MasterSettingService>.Instance.SettingArena.MaxStamina;
        return string.Format(FormatTwoValue, UserInfo.ArenaKey, maxSt);
    }
}
