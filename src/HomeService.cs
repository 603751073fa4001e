/*
 * Runs work that must happen on the home screen and drives the checks made when home is shown.
 * Callers give ExecuteAtHome or QueueAction an action that takes a completion callback, and
 * CheckQueue runs these one at a time with a locked 0.1 second gap between them, while Pause,
 * Resume and AtHome decide when draining starts. ShowHome asks the server for home state, stores
 * new-day and bonus flags, then chains tutorial guides, the guerrilla shop, guild notices and
 * kernel commands. CurrentScreen runs pending maintenance actions on certain screen changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.api;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using UnityEngine;

public class HomeService : Service<HomeService>
{
    private readonly Queue<Action<Action>> _queue;
    public bool AtHome = false;
    public bool TaskDone = false;
    public bool HasSequentTaskRunning = false;
    public Type ScreenType;
    public MainScreenEnum MainScreen;
    public long NewLoginRewardTime = 0;
    public long NewPassBonusRewardTime = 0;
    private FeatureDefine _currentScreen;
    private FeatureDefine _lastScreen;
    /// <summary>
    /// Screens whose exit triggers the pending maintenance check; the constructor fills it with
    /// GACHA and SHOP.
    /// </summary>
    private readonly HashSet<FeatureDefine> _checkFeatures;

    public bool SkipCheckHome { get; set; }
    public bool ToHomeFromLoading { get; set; }

    public FeatureDefine CurrentScreen
    {
        get { return _currentScreen; }
        set
        {
            _currentScreen = value;

            // Fires only when leaving a checked screen for an unchecked one: SHOP to HOME runs the
            // check, but SHOP to GACHA or HOME to HOME does not.
            if (!_checkFeatures.Contains(_currentScreen) && _checkFeatures.Any(x => x == _lastScreen))
            {
                Service<MaintenanceService>.Instance.CheckPendingAction();
            }

            _lastScreen = _currentScreen;
        }
    }

    public HomeService()
    {
        _queue = new Queue<Action<Action>>();
        
        _checkFeatures = new HashSet<FeatureDefine>();
        _checkFeatures.Add(FeatureDefine.GACHA);
        _checkFeatures.Add(FeatureDefine.SHOP);
    }

    public void QueueAction(Action<Action> action)
    {
        _queue.Enqueue(action);
    }

    /// <summary>
    /// _pause stops new draining from starting, and _running marks a chain in progress so that
    /// ExecuteAtHome does not start a second one.
    /// </summary>
    private bool _pause = false;
    private bool _running = false;

    public void Pause()
    {
        _pause = true;
    }

    public void Resume()
    {
        _pause = false;

        if (AtHome)
        {
            ProcessQueue(null);
        }
    }

    public void ProcessQueue(Action onSuccess)
    {
        // While paused, the queue is left as it is and onSuccess runs at once.
        if (_pause)
        {
            if (onSuccess != null)
            {
                onSuccess();
            }
        }
        else
        {
            CheckQueue(onSuccess);
        }
    }

    private void CheckQueue(Action onSuccess)
    {
        if (_queue.Count > 0)
        {
            _running = true;
            Action<Action> action = _queue.Dequeue();
            // Each action must call the callback it receives, or _running stays true and later
            // actions wait. A chain already started keeps going after Pause, since only
            // ProcessQueue checks _pause.
            action(() =>
            {
                // Input stays locked through the 0.1 second gap and is unlocked just before the
                // next action starts.
                EventSystemManager.Instance.Lock(string.Empty);
                {
                    Runner.Delay(0.1f, true, () =>
                    {
                        EventSystemManager.Instance.Unlock(string.Empty);
                        CheckQueue(onSuccess);
                    });
                }
            });
        }
        else
        {
            _running = false;
            if (onSuccess != null)
            {
                onSuccess();
            }
        }

    }

    public void ExecuteAtHome(Action<Action> action)
    {
        QueueAction(action);
        if (AtHome && !_running)
        {
            ProcessQueue(null);
        }
    }

    public void ShowHome()
    {
        if (MainScreen != MainScreenEnum.Home)
            return;

        AudioManager.Instance.PlayMusicByKey("HomePage");

        // SkipCheckHome skips the server check for one call only, because it is cleared below
        // either way.
        if (!SkipCheckHome && AtHome)
        {
            CheckHomeRequest request = new CheckHomeRequest();
            if (ToHomeFromLoading)
            {
                // Coming from the loading screen, the request's disable-loading setting is set to
                // false, and the flag is then cleared for later calls.
                request.SetDisableLoading(false);
            }
            ToHomeFromLoading = false;
            request.Request<CheckHomeResponse>((CheckHomeResponse res) =>
            {
                if (res.hasNewDay)
                {
                    Service<DailyService>.Instance.IsNewDay = true;
                }

                if (res.hasLoginBonus)
                {
                    NewLoginRewardTime = TimeManager.CurrentTimeStamp();

                }

                if (res.hasPassBonus)
                {
                    NewPassBonusRewardTime = TimeManager.CurrentTimeStamp();

                }

                // Success and failure both continue to AfterCheckHomeApi, so the home checks run
                // even when the request fails.
                AfterCheckHomeApi();
            }, (StatusCode error) =>
            {
                AfterCheckHomeApi();
            });
        }

        SkipCheckHome = false;

        if (!Service<TutorialService>.Instance.IsRunningTutorial())
        {
            GoogleAnalyticHelper.Instance.LogScreen("Home");
        }
        else
        {
            GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.ShowHomescreen);
        }
    }

    private void AfterCheckHomeApi()
    {
        // Each step starts only after the previous one calls back: tutorial guide, then guerrilla
        // shop, then guild disband notice, then the kernel commands.
        Service<TutorialService>.Instance.CheckShowGuideFeatureAtHome(() =>
        {
            CheckShowGuerrillaShop(() =>
            {
                string notifyContent = Localize.Get("GUILD_NOTIFY_AUTO_DISBAND_GUILD");
                Service<GuildService>.Instance.CheckNotifyGuildState(GuildState.AUTO_DISBANDED_MASTER, notifyContent, () =>
                {
                    uFrameKernel.Instance.Publish(new CheckUserLevelUpCommand());
                    uFrameKernel.Instance.Publish(new RefeshUnlockFeatureCommand());
                    uFrameKernel.Instance.Publish(new CheckDailyCommand());
                    uFrameKernel.Instance.Publish(new CheckClearQuestCommand());
                    uFrameKernel.Instance.Publish(new NotifyTutorialCommand
                    {
                        Flag = TutorialTrigger.ShowHomePage
                    });
                });
            });
        });
    }

    private void CheckShowGuerrillaShop(Action next)
    {
        var homePageView = GameObject.FindObjectOfType<HomePageView>();
        if (Service<GuerrillaShopService>.Instance.IsAvailable() && homePageView != null && !Service<TutorialService>.Instance.IsWaitingOrRunningTutorial()
            && Service<TutorialService>.Instance.IsFinish(TutorialDefine.Adventure))
        {
            homePageView.ShowGuerrillaHero();
            // When the guerrilla hero is shown and the Guerrilla tutorial is not finished, next is
            // not called here, so this call does not reach the guild notice or the commands.
            if (Service<TutorialService>.Instance.IsFinish(TutorialDefine.Guerrilla))
            {
                ActionUtil.Execute(next);
            }
        }
        else
        {
            ActionUtil.Execute(next);
        }
    }
}
