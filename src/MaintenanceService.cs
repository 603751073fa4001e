/*
 * Decides whether the app or a single screen must be blocked because of a forced app update, a
 * forced data update, full maintenance, an account ban or maintenance on one feature. The global
 * checks (app update, data update, maintenance, ban) each store a deferred Action in a private
 * field. That action runs at once unless the home screen is on battle, gacha or shop; otherwise
 * CheckPendingAction runs it later. Each global action sets State away from None, after which the
 * public global checks return early. Several checks fetch settings with GetSetting first and read
 * MasterSettingService only in the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;

public class MaintenanceService : Service<MaintenanceService>
{
    /// <summary>
    /// None means no blocking state is active; any other value makes CheckForceUpdateApp,
    /// CheckMaintenanceAll, CheckBanAccount, CheckForceUpdateData and ShowMaintenance return
    /// without doing anything.
    /// </summary>
    public enum MaintenanceServiceState
    {
        None,
        ForceUpdateApp,
        ForceUpdateData,
        Maintenance,
        BanAccount
    }

    /// <summary>
    /// Pending actions, null when nothing is waiting; Execute nulls a field before invoking it, so
    /// each assignment runs at most once.
    /// </summary>
    private Action _forceUpdateApp;
    private Action _forceUpdateData;
    private Action _maintenanceAll;
    private Action _banAccount;
    private Action _maintenanceFeature;

    private MaintenanceServiceState _state;
    /// <summary>
    /// FeatureDefine.NONE means no feature is open, and CheckMaintenanceCurrentFeature then returns
    /// at once.
    /// </summary>
    private FeatureDefine _currentFeature;

    /// <summary>
    /// A feature in one of these sets also counts as under maintenance when its parent (HERO,
    /// EQUIP, BATTLE or ADVENTURE) is flagged; see IsMaintenanceFeature.
    /// </summary>
    private readonly HashSet<FeatureDefine> _heroSubFeatures = new HashSet<FeatureDefine>
    {
        FeatureDefine.HERO_LIST,
        FeatureDefine.HERO_EDIT_DECK,
        FeatureDefine.HERO_STRENGTHEN,
        FeatureDefine.HERO_EVOL,
        FeatureDefine.HERO_EVOL_RANKUP,
        FeatureDefine.HERO_EVOL_OVER_LIMIT,
        FeatureDefine.HERO_EVOL_FUSION,
        FeatureDefine.HERO_SELL,
        FeatureDefine.HERO_FORMATION,
        FeatureDefine.HERO_CODEX,
        FeatureDefine.HERO_ITEM_LIST,
        FeatureDefine.HERO_MATERIAL_LIST,
    };

    private readonly HashSet<FeatureDefine> _equipSubFeatures = new HashSet<FeatureDefine>
    {
        FeatureDefine.EQUIP_LIST,
        FeatureDefine.EQUIP_ADD,
        FeatureDefine.EQUIP_STRENGTHEN,
        FeatureDefine.EQUIP_SELL,
        FeatureDefine.EQUIP_EXPAND,
        FeatureDefine.EQUIP_CODEX,
    };

    private readonly HashSet<FeatureDefine> _battleSubFeatures = new HashSet<FeatureDefine>
    {
        FeatureDefine.BATTLE_RUSH,
        FeatureDefine.BATTLE_ARENA,
        FeatureDefine.BATTLE_RAID,
    };

    private readonly HashSet<FeatureDefine> _adventureSubFeatures = new HashSet<FeatureDefine>
    {
        FeatureDefine.ADVENTURE_MISSION,
        FeatureDefine.ADVENTURE_DUNGEON,
        FeatureDefine.ADVENTURE_TOWER,
        FeatureDefine.ADVENTURE_DOCUMENTARY,
    };

    public MaintenanceServiceState State
    {
        get { return _state; }
        set { _state = value; }
    }

    /// <summary>
    /// Recording the feature also checks it with onNotifyUpdateSetting false, so a feature already
    /// under maintenance is blocked right away when on the Home main screen or in the shop.
    /// </summary>
    public void SetCurrentFeature(FeatureDefine feature)
    {
        _currentFeature = feature;
        CheckMaintenanceCurrentFeature();
    }

    /// <summary>
    /// Only clears the feature; a pending _maintenanceFeature action is left as it is.
    /// </summary>
    public void ResetFeature()
    {
        _currentFeature = FeatureDefine.NONE;
    }

    private bool IsLock(FeatureDefine feature)
    {
        return IsMaintenanceFeature(feature);
    }

    // POPUPが2枚出ないように一度GetSetterを通す
    public void CheckMaintenance(FeatureDefine feature, Action unlockAction = null)
    {
        // The lock test runs only inside the settings response callback, so it sees the
        // maintenance flags from that fresh fetch; when locked, unlockAction is never called and
        // OK closes every layer instead.
        GetSetting(() =>
        {
            if (IsLock(feature))
            {
                RequestHelper.ShowMessage(Service<MasterSettingService>.Instance.GetMaintenanceSceneMessage(), () =>
                {
                    uFrameKernel.Instance.Publish(new CloseAllLayerCommand());
                });
            }
            else
            {
                if (unlockAction != null)
                {
                    unlockAction();
                }
            }
        });
    }

    /// <summary>
    /// The response object itself is not read here; onSuccess runs only from the response callback.
    /// </summary>
    public void GetSetting(Action onSuccess = null)
    {
        var request = new GetSettingRequest();
        request.Request<GetSettingResponse>(response =>
        {
            if (onSuccess != null)
            {
                onSuccess();
            }
        }, null);
    }

    /// <summary>
    /// Unlike OnMaintenanceAll, this leaves State at None and is not deferred by the current
    /// screen, so it can be shown again; the retry button runs SystemUtil.Reset.
    /// </summary>
    public void ShowMaintenance()
    {
        if (State != MaintenanceServiceState.None)
        {
            return;
        }

        GetSetting(() =>
        {
            var title = Service<MasterSettingService>.Instance.GetMaintenanceTitle();
            var message = Service<MasterSettingService>.Instance.GetMaintenanceMessage();
            RequestHelper.ShowRetryPopup(title, message, SystemUtil.Reset);
        });
    }

    /// <summary>
    /// Reads the cached UpdateApp without fetching settings first; a null UpdateApp means no update
    /// is required.
    /// </summary>
    public void CheckForceUpdateApp()
    {
        if (State != MaintenanceServiceState.None)
        {
            return;
        }

        var updateApp = Service<MasterSettingService>.Instance.UpdateApp;
        if (updateApp != null && updateApp.IsForceUpdate)
        {
            OnForceUpdateApp();
        }
    }

    /// <summary>
    /// Used when settings change: the global check runs first, then the feature check with
    /// onNotifyUpdateSetting true, which skips shop, gacha and the home screen except for the
    /// newbie quest.
    /// </summary>
    public void OnUpdateSettingMaintenance()
    {
        CheckMaintenanceAll();
        CheckMaintenanceCurrentFeature(true);
    }

    public void CheckMaintenanceAll()
    {
        if (State != MaintenanceServiceState.None)
        {
            return;
        }

        var maintenance = Service<MasterSettingService>.Instance.Maintenance;
        if (maintenance != null && maintenance.IsMaintenance)
        {
            OnMaintenanceAll();
        }
    }

    private void OnForceUpdateApp()
    {
        _forceUpdateApp = () =>
        {
            // State is set before anything else inside the action, so global checks that run while
            // the popup is open return early.
            State = MaintenanceServiceState.ForceUpdateApp;

            // WebViewを閉じてアップデートを促す
            CloseWebView();

            // With接続しすぎがあるため、Disconnectリクエストを送ることを保留する。他の改修コストが高いため。
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();

            // アップデートを促す
            // アプリアップデートしていなくても表示される。
            RequestHelper.ShowUpdateAppPopup(
                Service<MasterSettingService>.Instance.GetUpdateAppTitle(),
                Service<MasterSettingService>.Instance.GetUpdateAppMessage(),
                Service<MasterSettingService>.Instance.GetUpdateAppActionSchema(),
                true, null
            );
        };

        // On a battle, gacha or shop screen the action stays in _forceUpdateApp until
        // CheckPendingAction runs it.
        CheckExecuteNow(ref _forceUpdateApp);
    }

    private void OnMaintenanceAll()
    {
        _maintenanceAll = () =>
        {
            State = MaintenanceServiceState.Maintenance;

            // With接続しすぎがあるため、Disconnectリクエストを送ることを保留する。他の改修コストが高いため。
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();

            var title = Service<MasterSettingService>.Instance.GetMaintenanceTitle();
            var message = Service<MasterSettingService>.Instance.GetMaintenanceMessage();
            CloseWebView();

            RequestHelper.ShowRetryPopup(title, message, SystemUtil.Reset);
        };

        CheckExecuteNow(ref _maintenanceAll);
    }

    /// <summary>
    /// The field is copied and nulled before the call, so the action cannot run twice if it
    /// re-enters CheckPendingAction, and a new action it assigns to the same field is kept.
    /// </summary>
    private void Execute(ref Action action)
    {
        if (action != null)
        {
            var tmp = action;
            action = null;
            tmp();
        }
    }

    /// <summary>
    /// executeNow true skips the screen check and runs the ban action immediately.
    /// </summary>
    public void CheckBanAccount(bool executeNow = false)
    {
        if (State != MaintenanceServiceState.None)
        {
            return;
        }

        OnBanAccount(executeNow);
    }

    private void OnBanAccount(bool executeNow)
    {
        _banAccount = () =>
        {
            var message = "このアカウントは利用できません。";
            ResetToTitle(MaintenanceServiceState.BanAccount, message);
        };

        if (executeNow)
        {
            Execute(ref _banAccount);
        }
        else
        {
            CheckExecuteNow(ref _banAccount);
        }
    }

    /// <summary>
    /// Disconnects, sets the given State, closes any web view, then shows the message; its OK
    /// button runs SystemUtil.Reset.
    /// </summary>
    private void ResetToTitle(MaintenanceServiceState state, string message)
    {
        // With接続しすぎがあるため、Disconnectリクエストを送ることを保留する。他の改修コストが高いため。
        Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
        State = state;
        CloseWebView();
        RequestHelper.ShowMessage(message, SystemUtil.Reset);
    }

    /// <summary>
    /// State is checked only before the fetch, not again inside the callback.
    /// </summary>
    public void CheckForceUpdateData()
    {
        if (State != MaintenanceServiceState.None)
        {
            return;
        }

        GetSetting(() =>
        {
            var dataVersion = Service<UserMetaService>.Instance.GetDataVersion();
            var forceUpdateData = Service<MasterSettingService>.Instance.ForceUpdateData;
            // Triggers only when the server version is strictly greater: for example server 12
            // against local 11 triggers, while 12 against 12 does nothing.
            if (forceUpdateData != null && forceUpdateData.ForceUpdateVersion > dataVersion)
            {
                OnForceUpdateData();
            }
        });
    }

    /// <summary>
    /// Public, so callers can force the data reset without the version comparison.
    /// </summary>
    public void OnForceUpdateData()
    {
        _forceUpdateData = () =>
        {
            var message = "アプリデータが更新されました。\nタイトル画面に戻ります。";
            ResetToTitle(MaintenanceServiceState.ForceUpdateData, message);
        };

        CheckExecuteNow(ref _forceUpdateData);
    }

    /// <summary>
    /// Uses HomeService.CurrentScreen, not _currentFeature, to decide whether a blocking action can
    /// run now.
    /// </summary>
    private bool CanExecuteNow()
    {
        var screen = Service<HomeService>.Instance.CurrentScreen;
        return screen != FeatureDefine.BATTLE
               && screen != FeatureDefine.GACHA
               && screen != FeatureDefine.SHOP;
    }

    private void CheckExecuteNow(ref Action action)
    {
        if (CanExecuteNow())
        {
            Execute(ref action);
        }
    }

    /// <summary>
    /// Runs only the highest-priority pending action per call (app update, data update,
    /// maintenance, ban, feature); the rest stay for later calls. CanExecuteNow is not consulted
    /// here.
    /// </summary>
    public void CheckPendingAction()
    {
        if (_forceUpdateApp != null)
        {
            Execute(ref _forceUpdateApp);
        }
        else if (_forceUpdateData != null)
        {
            Execute(ref _forceUpdateData);
        }
        else if (_maintenanceAll != null)
        {
            Execute(ref _maintenanceAll);
        }
        else if (_banAccount != null)
        {
            Execute(ref _banAccount);
        }
        else if (_maintenanceFeature != null)
        {
            Execute(ref _maintenanceFeature);
        }
    }

    public void CheckMaintenanceCurrentFeature(bool onNotifyUpdateSetting = false)
    {
        var atHome = Service<HomeService>.Instance.MainScreen == MainScreenEnum.Home
                     && Service<HomeService>.Instance.AtHome;
        var isShopOrGacha = _currentFeature == FeatureDefine.SHOP || _currentFeature == FeatureDefine.GACHA;
        var isTutorial = Service<TutorialService>.Instance.IsRunningTutorial();
        // Returns early on a settings notification while in shop or gacha, on a notification at
        // home unless the feature is the newbie quest, during a tutorial, or with no feature.
        // Example: notification at home with HERO_LIST returns; with QUEST_NEWBIE it goes on.
        if ((onNotifyUpdateSetting && isShopOrGacha)
            || (
                atHome && _currentFeature != FeatureDefine.QUEST_NEWBIE && onNotifyUpdateSetting
            )
            || isTutorial
            || _currentFeature == FeatureDefine.NONE)
        {
            return;
        }

        if (IsMaintenanceFeature(_currentFeature))
        {
            _maintenanceFeature = () =>
            {
                RequestHelper.ShowMessage(Service<MasterSettingService>.Instance.GetMaintenanceSceneMessage(), () =>
                {
                    // _currentFeature is read when OK is pressed and before ResetFeature sets it
                    // to NONE; in the other order the newbie quest would never be closed.
                    if (_currentFeature == FeatureDefine.QUEST_NEWBIE)
                    {
                        uFrameKernel.Instance.Publish(new CloseNewbieQuestCommand());
                    }

                    ResetFeature();
                    uFrameKernel.Instance.Publish(new CloseAllLayerCommand());
                });
            };

            // Runs now only on the Home main screen or in the shop; otherwise it waits for
            // CheckPendingAction, and a later check overwrites it.
            if (Service<HomeService>.Instance.MainScreen == MainScreenEnum.Home
                || _currentFeature == FeatureDefine.SHOP)
            {
                Execute(ref _maintenanceFeature);
            }
        }
    }

    public void CheckMaintenanceFeature(FeatureDefine feature, Action onOk, Action onMaintenance = null)
    {
        var isTutorial = Service<TutorialService>.Instance.IsRunningTutorial();
        // During a tutorial maintenance is ignored; when passing, SetCurrentFeature also runs the
        // current-feature check. onMaintenance may be null.
        if (!isTutorial && IsMaintenanceFeature(feature))
        {
            RequestHelper.ShowMessage(Service<MasterSettingService>.Instance.GetMaintenanceSceneMessage(), onMaintenance);
        }
        else
        {
            SetCurrentFeature(feature);
            if (onOk != null)
            {
                onOk();
            }
        }
    }

    /// <summary>
    /// Returns true when the feature itself is flagged, or when it belongs to a sub-feature set
    /// whose parent is flagged: EQUIP_SELL is blocked whenever EQUIP is flagged, even if EQUIP_SELL
    /// is not. With no Maintenance data the result is false.
    /// </summary>
    private bool IsMaintenanceFeature(FeatureDefine feature)
    {
        var maintenance = Service<MasterSettingService>.Instance.Maintenance;
        if (maintenance != null)
        {
            var isMaintenance = maintenance.IsMaintenanceFeature(feature)
                                || (_equipSubFeatures.Contains(feature) && maintenance.IsMaintenanceFeature(FeatureDefine.EQUIP))
                                || (_adventureSubFeatures.Contains(feature) && maintenance.IsMaintenanceFeature(FeatureDefine.ADVENTURE))
                                || (_battleSubFeatures.Contains(feature) && maintenance.IsMaintenanceFeature(FeatureDefine.BATTLE))
                                || (_heroSubFeatures.Contains(feature) && maintenance.IsMaintenanceFeature(FeatureDefine.HERO));

            if (isMaintenance)
            {
                return true;
            }
        }

        return false;
    }

    private void CloseWebView()
    {
        if (LayerManagerView.Instance != null)
        {
            LayerManagerView.Instance.CloseWebView();
        }
    }

    public void CheckUpdateAppAndMaintenance(Dictionary<string, object> data)
    {
        // Replaces both setting values with the parsed "updateApp" and "maintenance" entries, then
        // checks the app update first, so a State it sets at once makes the maintenance check
        // return early.
        Service<MasterSettingService>.Instance.UpdateApp = Parser.GetModel<UpdateAppData>(data, "updateApp");
        Service<MasterSettingService>.Instance.Maintenance = Parser.GetModel<MaintenanceData>(data, "maintenance");

        CheckForceUpdateApp();
        OnUpdateSettingMaintenance();
    }
}
