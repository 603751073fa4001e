/*
 * Turns published layer, popup, scene and sequence commands into work for the layer manager view
 * model. Most open and close handlers fill in the command, attach callbacks that run on the
 * content view model, and append it to LayerManager.Tasks. Screen and battle loads can instead be
 * deferred with ScheduleTask and replayed later by ProcessScheduleTasks. Battle scene events move
 * LocationType between Home, Battle and Oak. Sequence commands wait in LayerManager.SequenceTasks
 * and start one at a time, each waiting for its done command. Nothing reaches these handlers until
 * InitializeLayerManager has subscribed them.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;

public class LayerManagerController : LayerManagerControllerBase
{
    public LayerManagerController()
    {
    }

    /// <summary>
    /// The base initialization runs first, then every handler group is subscribed.
    /// ListenPropertiesEvents goes last; UniRx reactive properties replay their current value on
    /// Subscribe, so the home and widget managers receive the current location and screen right
    /// away.
    /// </summary>
    public override void InitializeLayerManager(LayerManagerViewModel viewModel)
    {
        base.InitializeLayerManager(viewModel);
        ListenSystemEvents();
        ListenLayerEvents();
        ListenSceneEvents();
        ListenUtilEvents(); 
        ListenSequenceEvents();
        ListenPropertiesEvents();
    }
    /// <summary>
    /// Completes an open command from whichever of ContentType or ContentModel is set, and returns
    /// untouched when both are null. If no view name is given, the view resolver derives one from
    /// the content type. If a layer model is already registered under that name, it is reused
    /// together with its content model, which replaces any model carried by the command, and
    /// FillDataToModel gets true. Otherwise a new content model (only if none was given) and a new
    /// LayerViewModel are created and FillDataToModel gets false.
    /// </summary>
    private void PrepareOpenCommand(OpenLayerCommand cmd)
    {
        if (cmd.ContentType == null && cmd.ContentModel == null)
        {
            return;
        }

        if (cmd.ContentType == null)
        {
            cmd.ContentType = cmd.ContentModel.GetType();
        }

        if (string.IsNullOrEmpty(cmd.ContentViewName)) cmd.ContentViewName = ViewService.ViewResolver.FindViewName(cmd.ContentType);

        // Example: a first open of a popup of type X has no entry under X's view name, so fresh
        // models are made. The second open of X finds the entry stored below and reuses the same
        // LayerViewModel.
        var layerModel = LayerManager.GetLayerModel(cmd.ContentViewName);
        if (layerModel == null)
        {
            if (cmd.ContentModel == null)
            {
                cmd.ContentModel = this.CreateViewModel(cmd.ContentType);
            }
            cmd.LayerModel = this.CreateViewModel<LayerViewModel>();
            cmd.FillDataToModel(false);
        }
        else
        {
            cmd.LayerModel = layerModel;
            cmd.ContentModel = layerModel.ContentModel;
            cmd.FillDataToModel(true);
        }
        // The model is stored in both branches, so the registry always holds the latest layer
        // model for this view name.
        LayerManager.PutLayerModel(cmd.ContentViewName, cmd.LayerModel);
    }

    /// <summary>
    /// Publishes every deferred command again after the base work. Schedule is cleared first so
    /// OpenLayerHandler and LoadBattleHandler do not defer it a second time. ScheduleVibible is
    /// true only for the command dequeued when nothing remains. Example: three queued tasks are
    /// published with false, false, true.
    /// </summary>
    public override void ProcessScheduleTasks(LayerManagerViewModel viewModel)
    {
        base.ProcessScheduleTasks(viewModel);
        while (viewModel.HasScheduleTask())
        {
            LayerCommand cmd = viewModel.DequeueScheduleTask();
            cmd.Schedule = false;
            cmd.ScheduleVibible = !viewModel.HasScheduleTask();
            this.Publish(cmd);		
        }	 
    }
    void ListenPropertiesEvents()
    {
        LayerManager.LocationTypeProperty.Subscribe(LocationTypeChanged);
        LayerManager.CurrentScreenProperty.Subscribe(CurrentScreenChanged);
    }

    /// <summary>
    /// Copies a new location onto the home and widget managers. It returns early when the home
    /// manager already has that value.
    /// </summary>
    private void LocationTypeChanged(LocationType arg1)
    {
        if (arg1 == LayerManager.HomeManager.LocationType)
        {
            return;
        }
        if (LayerManager.HomeManager != null)
        {
            LayerManager.HomeManager.LocationType = arg1;
        }
		if (LayerManager.WidgetManager != null)
		{
			LayerManager.WidgetManager.LocationType = arg1;
		}
    }
    /// <summary>
    /// Copies the current screen type onto both managers. The early return needs a non-null
    /// ScreenType, so a null screen is always written through.
    /// </summary>
    private void CurrentScreenChanged(Type arg1)
    {
        if (arg1 == LayerManager.HomeManager.ScreenType && LayerManager.HomeManager.ScreenType != null)
        {
            return;
        }
        if (LayerManager.HomeManager != null)
        {
            LayerManager.HomeManager.ScreenType = arg1;
        }

        if (LayerManager.WidgetManager != null)
        {
            LayerManager.WidgetManager.ScreenType = arg1;
        }
    }

    #region Handlers of SystemLayer
    private void ListenSystemEvents()
    {
        this.OnEvent<OpenWaitingPopupCommand>().Subscribe(OpenWaitingPopupHandler);
        this.OnEvent<CloseWaitingPopupCommand>().Subscribe(CloseWaitingPopupHandler);
        this.OnEvent<OpenLoadingPopupCommand>().Subscribe(OpenLoadingPopupHandler);
        this.OnEvent<CloseLoadingPopupCommand>().Subscribe(CloseLoadingPopupHandler);
        this.OnEvent<OpenRetryPopupCommand>().Subscribe(OpenRetryPopupHandler);
        this.OnEvent<CloseRetryPopupCommand>().Subscribe(CloseRetryPopupHandler);
        this.OnEvent<OpenAlertPopupCommand>().Subscribe(OpenAlertPopupHandler);
        this.OnEvent<CloseAlertPopupCommand>().Subscribe(CloseAlertPopupHandler);
        this.OnEvent<OpenConfirmPopupCommand>().Subscribe(OpenConfirmPopupHandler);
        this.OnEvent<CloseConfirmPopupCommand>().Subscribe(CloseConfirmPopupHandler);
        this.OnEvent<OpenInputPopupCommand>().Subscribe(OpenInputPopupHandler);
        this.OnEvent<CloseInputPopupCommand>().Subscribe(CloseInputPopupHandler);
    }

    /// <summary>
    /// Shared close path for system popups. It targets the popup by content type only, so it skips
    /// PrepareOpenCommand. It runs without a transition. Before closing it hides the popup when the
    /// model is a PopupSystemViewModel; any other model is closed without that call.
    /// </summary>
    private void ClosePopupSystemHandler(CloseSystemPopupCommand command, Type contentType)
    {
        command.ContentType = contentType;
        command.IgnoreTransition = true;
        command.BeforeClose = model =>
        {
            var viewModel = model as PopupSystemViewModel;
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExecuteHidePopupSystem();
        };
        LayerManager.Tasks.Add(command);
    }
    /// <summary>
    /// When a loading popup is already present, the waiting popup shows without its own loading
    /// icon. Preparation runs after the callbacks are attached, and the task is appended last.
    /// </summary>
    private void OpenWaitingPopupHandler(OpenWaitingPopupCommand command)
    {
        command.ContentType = typeof (WaitingPopupSystemViewModel);
        command.BeforeShow = model =>
        {
            var viewModel = model as WaitingPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.IsShowLoadingIcon = !LayerManager.HasLoadingPopup();
                viewModel.ExecuteShowWaiting(command);
            }
        };
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);
    }

    private void CloseWaitingPopupHandler(CloseWaitingPopupCommand command)
    {
        ClosePopupSystemHandler(command, typeof (WaitingPopupSystemViewModel));
    }
    /// <summary>
    /// Convenience overload for callers in this class; it wraps the flag in a new command. Fade-in
    /// defaults to true.
    /// </summary>
    private void OpenLoadingPopupHandler(bool isFadeIn = true)
    {
        OpenLoadingPopupHandler(new OpenLoadingPopupCommand {IsFadeIn = isFadeIn});
    }
    /// <summary>
    /// OnCreatedViewModel copies the fade flags onto the view model when it is first created.
    /// BeforeShow starts the loading display with the same command. This popup always skips the
    /// layer transition.
    /// </summary>
    private void OpenLoadingPopupHandler(OpenLoadingPopupCommand command)
    {
        command.ContentType = typeof (LoadingPopupSystemViewModel);
        command.IgnoreTransition = true;
        command.OnCreatedViewModel = model =>
        {
            var viewModel = model as LoadingPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.IsFadeIn = command.IsFadeIn;
                viewModel.IsFadeOut = command.IsFadeOut;
            }
        };
        command.BeforeShow = model =>
        {
            var viewModel = model as LoadingPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.ExecuteShowLoading(command);
            }
        };
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);
    }

    /// <summary>
    /// Parameterless close used by the scene and loading flows in this class; it goes through the
    /// shared system-popup close.
    /// </summary>
    private void CloseLoadingPopupHandler()
    {
        CloseLoadingPopupHandler(new CloseLoadingPopupCommand());
    }
    private void CloseLoadingPopupHandler(CloseLoadingPopupCommand command)
    {
        ClosePopupSystemHandler(command, typeof (LoadingPopupSystemViewModel));
    }
    private void CloseLoadingPopupHandler(CloseLoadingPopupCommand command, Type contentType)
    {
        command.ContentType = contentType;
        command.IgnoreTransition = true;
        command.BeforeClose = model =>
        {
            var viewModel = model as PopupSystemViewModel;
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExecuteHidePopupSystem();
        };
        LayerManager.Tasks.Add(command);
    }
    /// <summary>
    /// The retry task is queued first. ForceCloseWaiting then publishes a CloseWaitingPopupCommand,
    /// which CloseWaitingPopupHandler appends after it, so the waiting popup is closed behind the
    /// retry popup.
    /// </summary>
    private void OpenRetryPopupHandler(OpenRetryPopupCommand command)
    {
        command.ContentType = typeof (RetryPopupSystemViewModel);
        command.BeforeShow = model =>
        {
            var viewModel = model as RetryPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.ExecuteShowRetry(command);
            }
        };
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);

        ForceCloseWaiting();
    }

    /// <summary>
    /// Publishes through the kernel rather than calling the handler directly, so the close follows
    /// the normal event path.
    /// </summary>
    private void ForceCloseWaiting()
    {
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
    }

    private void CloseRetryPopupHandler(CloseRetryPopupCommand command)
    {
        ClosePopupSystemHandler(command, typeof (RetryPopupSystemViewModel));
    }
    /// <summary>
    /// Besides the shared close path, the alert sets its own BeforeClose, which hides it when the
    /// model is an AlertPopupSystemViewModel.
    /// </summary>
    private void OpenAlertPopupHandler(OpenAlertPopupCommand command)
    {
        command.ContentType = typeof (AlertPopupSystemViewModel);
        command.BeforeShow = model =>
        {
            var viewModel = model as AlertPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.ExecuteShowAlert(command);
            }
        };
        command.BeforeClose = closeCommand =>
        {
            var viewModel = closeCommand as AlertPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.ExecuteHidePopupSystem();
            }
        };
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);
    }
    private void CloseAlertPopupHandler(CloseAlertPopupCommand command)
    {
        ClosePopupSystemHandler(command, typeof (AlertPopupSystemViewModel));
    }
    /// <summary>
    /// While a screen transition is in progress, a confirm request is dropped, not queued.
    /// Otherwise it behaves like the retry popup, including closing the waiting popup afterwards.
    /// </summary>
    private void OpenConfirmPopupHandler(OpenConfirmPopupCommand command)
    {
        if (LayerManager.InProgressScreen)
        {
            return;
        }
        command.ContentType = typeof (ConfirmPopupSystemViewModel);
        command.BeforeShow = model =>
        {
            var viewModel = model as ConfirmPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.ExecuteShowConfirm(command);
            }
        };
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);

        ForceCloseWaiting();
    }
    private void CloseConfirmPopupHandler(CloseConfirmPopupCommand command)
    {
        ClosePopupSystemHandler(command, typeof (ConfirmPopupSystemViewModel));
    }
    /// <summary>
    /// Same pattern as confirm, but it is not blocked during screen transitions.
    /// </summary>
    private void OpenInputPopupHandler(OpenInputPopupCommand command)
    {
        command.ContentType = typeof (InputPopupSystemViewModel);
        command.BeforeShow = model =>
        {
            var viewModel = model as InputPopupSystemViewModel;
            if (viewModel != null)
            {
                viewModel.ExecuteShowInput(command); 
            }
        };
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);

        ForceCloseWaiting();
    }
    private void CloseInputPopupHandler(CloseInputPopupCommand command)
    {
        ClosePopupSystemHandler(command, typeof (InputPopupSystemViewModel));
    }
    #endregion

    #region Handler of LayerManagerControllerBase
    /// <summary>
    /// Screen and popup opens share OpenLayerHandler; the LayerType on the command tells them
    /// apart.
    /// </summary>
    private void ListenLayerEvents()
    {
        this.OnEvent<OpenScreenCommand>().Subscribe(OpenLayerHandler);
        this.OnEvent<UpdateScreenCommand>().Subscribe(UpdateScreenHandler);
        this.OnEvent<CloseScreenCommand>().Subscribe(CloseScreenHandler);
        this.OnEvent<OpenPopupCommand>().Subscribe(OpenLayerHandler);
        this.OnEvent<ClosePopupCommand>().Subscribe(ClosePopupHandler);
        this.OnEvent<CloseTopLayerCommand>().Subscribe(CloseTopLayerHandler);
        this.OnEvent<LoadHomeLayerCommand>().Subscribe(OpenHomeLayerHandler);
        this.OnEvent<CloseAllLayerCommand>().Subscribe(CloseAllLayerHandler);
        this.OnEvent<OpenToolTipCommand>().Subscribe(OpenToolTipHandler);
        this.OnEvent<CloseToolTipCommand>().Subscribe(CloseToolTipHandler);
        this.OnEvent<SetCameraClearFlagCammand>().Subscribe(SetCameraClearFlagHandler);
        this.OnEvent<ClearScreenHistoryCommand>().Subscribe(ClearScreenHistoryHandler);
        this.OnEvent<ClearAllScreenHistoryCommand>().Subscribe(ClearAllScreenHistoryHandler);
    }

    private void ClearAllScreenHistoryHandler(ClearAllScreenHistoryCommand command)
    {
        LayerManager.ClearAllScreenHistory();
    }

    private void ClearScreenHistoryHandler(ClearScreenHistoryCommand command)
    {
        LayerManager.ClearScreenHistory(command);
    }

    /// <summary>
    /// Does nothing when the layer manager or its home manager is absent. IsBlack is passed
    /// straight to the camera toggle.
    /// </summary>
    private void SetCameraClearFlagHandler(SetCameraClearFlagCammand command)
    {
        if (LayerManager == null || LayerManager.HomeManager == null)
        {
            return;
        }
        LayerManager.HomeManager.ExecuteToggleColorCamera(command.IsBlack);
    }
    /// <summary>
    /// Tooltips run at once on the layer manager and bypass the Tasks queue, unlike most other
    /// layer commands.
    /// </summary>
    private void CloseToolTipHandler(CloseToolTipCommand command)
    {
        LayerManager.Execute(command);
    }

    private void OpenToolTipHandler(OpenToolTipCommand command)
    {
        LayerManager.Execute(command);
    }
    /// <summary>
    /// Home loading is queued like the other layer tasks; LoadSceneHandler schedules one when a
    /// battle ends.
    /// </summary>
    private void OpenHomeLayerHandler(LoadHomeLayerCommand command)
    {
        LayerManager.Tasks.Add(command);
    }

    private void CloseAllLayerHandler(CloseAllLayerCommand command)
    {
        LayerManager.Tasks.Add(command);
    }

    /// <summary>
    /// Resolves a missing view name the same way as PrepareOpenCommand, then applies the update
    /// directly without queueing.
    /// </summary>
    private void UpdateScreenHandler(UpdateScreenCommand command)
    {
        if (string.IsNullOrEmpty(command.ContentViewName)) command.ContentViewName = ViewService.ViewResolver.FindViewName(command.ContentType);
        LayerManager.UpdateScreenValue(command);
    }
    /// <summary>
    /// Screen opens are dropped while another screen is in progress, or when the requested type is
    /// already the current screen. Any pending close-top tasks are removed so a queued back press
    /// does not act after this open. A screen also stops the system voice; a popup closes the
    /// waiting popup. A scheduled command is deferred before InProgressScreen is set. Otherwise a
    /// screen sets the flag, an optional loading popup is queued, and the prepared command is
    /// appended.
    /// </summary>
    private void OpenLayerHandler(OpenLayerCommand command)
    {
        if (LayerManager.InProgressScreen && command.LayerType == LayerType.Screen)
        {
            return;
        }
        if (command.LayerType == LayerType.Screen && LayerManager.CurrentScreen != null && LayerManager.CurrentScreen == command.ContentType)
        {
			return;
        }

		if (command.LayerType == LayerType.Screen || command.LayerType == LayerType.Popup)
		{
			AudioManager.Instance.StopCurrentVoice();
		}

        // Matches are collected first and removed afterwards, because removing while indexing
        // forward would skip the entry after each removed one.
        List<LayerCommand> closeTaskToRemove = new List<LayerCommand>();
        for (int i = 0; i < LayerManager.Tasks.Count; i ++)
        {
            LayerCommand task = LayerManager.Tasks[i];
            if (task is CloseTopLayerCommand)
            {
                closeTaskToRemove.Add(task);
            }
        }
        foreach (LayerCommand layerCommand in closeTaskToRemove)
        {
            LayerManager.Tasks.Remove(layerCommand);
        }
        if (command.LayerType == LayerType.Screen)
        {
            AudioManager.Instance.StopCurrentSystemVoice();
        }
        else if (command.LayerType == LayerType.Popup)
        {
            ForceCloseWaiting();
        }
        
        // Deferred commands come back through ProcessScheduleTasks with Schedule cleared, and then
        // take the path below.
        if (command.Schedule)
        {
            LayerManager.ScheduleTask(command);
            return;
        }
        if (command.LayerType == LayerType.Screen)
        {
            // While this flag is set, further screen opens, confirm popups and close-top requests
            // are ignored. UnloadBattleHandler and LoadSceneHandler clear it.
            LayerManager.InProgressScreen = true;
        }
        // The loading popup's task is appended before this command's, so it is handled first.
        if (command.ShowLoading)
        {
            OpenLoadingPopupHandler(true);
        }
        PrepareOpenCommand(command);
        LayerManager.Tasks.Add(command);
    }

    /// <summary>
    /// Back or escape closes are ignored during a screen transition. The same command object is
    /// queued only once, and the system voice stops only when it is actually added.
    /// </summary>
    private void CloseTopLayerHandler(CloseTopLayerCommand command)
    {
		if (LayerManager.InProgressScreen)
		{
			return;
		}
		if (!LayerManager.Tasks.Contains(command))
		{
			LayerManager.Tasks.Add(command);
            AudioManager.Instance.StopCurrentSystemVoice();
        }
    } 

    /// <summary>
    /// Screen and popup closes are always queued, with no in-progress check, and both stop the
    /// system voice.
    /// </summary>
    private void CloseScreenHandler(CloseScreenCommand command)
    {
        LayerManager.Tasks.Add(command);
        AudioManager.Instance.StopCurrentSystemVoice();
    }

    private void ClosePopupHandler(ClosePopupCommand command)
    {
        LayerManager.Tasks.Add(command);
        AudioManager.Instance.StopCurrentSystemVoice();
    }
    #endregion

    #region Handlers of Battle/Home
    private void ListenSceneEvents(LayerManagerViewModel viewModel = null)
    {
        this.OnEvent<SceneLoaderEvent>().Subscribe(LoadSceneHandler);
        this.OnEvent<InitCommand>().Subscribe(InitHandler);
        this.OnEvent<PreloadCommonCommand>().Subscribe(PreloadCommonHandler);
        this.OnEvent<InitDoneCommand>().Subscribe(InitDataDoneHandler);
        this.OnEvent<LoadBattleLayerCommand>().Subscribe(LoadBattleHandler);
        this.OnEvent<LoadReplayBattleLayerCommand>().Subscribe(LoadReplayBattleHandler);
        this.OnEvent<InitWidgetCommand>().Subscribe(InitWidgetHandler);
        this.OnEvent<UnloadBattleLayerCommand>().Subscribe(UnloadBattleHandler);
    }

    /// <summary>
    /// Starts the widget load directly on the widget manager.
    /// </summary>
    private void InitWidgetHandler(InitWidgetCommand command)
    {
        LayerManager.WidgetManager.ExecuteLoadWidget();
    }

    /// <summary>
    /// Replays a battle with InitialService.Init(false), unlike InitHandler's true. Once the home
    /// finishes unloading, deferred tasks are processed. The battle load is published with Schedule
    /// false, so LoadBattleHandler queues it at once.
    /// </summary>
    private void LoadReplayBattleHandler(LoadReplayBattleLayerCommand command)
    {
        InitialService.Init(false);
        LayerManager.HomeManager.UnloadHomeDone.Subscribe(_ =>
        {
            OnUnloadHomeDone();
        });
        LayerManager.LocationType = LocationType.Battle;
        Service<HomeService>.Instance.CurrentScreen = FeatureDefine.BATTLE;
        uFrameKernel.Instance.Publish(new LoadBattleLayerCommand {Schedule = false});
    }

    /// <summary>
    /// Scheduled loads are dropped during a screen transition. Otherwise they mark one in progress
    /// and defer the battle load. If the game is not already in battle, the preloaded caches are
    /// cleared, the loading popup is closed, the location becomes Battle, and unload-all and
    /// unload-home tasks are queued. The deferred load is published later, once the home has
    /// unloaded (OnUnloadHomeDone). Unscheduled loads set the current screen and go straight to
    /// Tasks.
    /// </summary>
    private void LoadBattleHandler(LoadBattleLayerCommand command)
    {
        // When LocationType holds its zero value, the command is forced onto the immediate path.
        if(LayerManager.LocationType == 0){
            command.Schedule = false;
        }
        Cheater.AddLogDebug("LoadBattleHandler OUT if");
        if (command.Schedule)
        {
            if (LayerManager.InProgressScreen)
            {
                return;
            }

            Cheater.AddLogDebug("LoadBattleHandler IN if");
            LayerManager.InProgressScreen = true;
            LayerManager.ScheduleTask(command);
            if (LayerManager.LocationType != LocationType.Battle)
            {
                LayerManager.ClearCachePreloadedViewModels();
                TimeManager.Instance.AllowPushEventTime = true;
                CloseLoadingPopupHandler();
                Cheater.AddLogDebug("LoadBattleHandler UnloadAllLayerCommand");
                LayerManager.LocationType = LocationType.Battle;
                // Unload-all is appended before unload-home, so layers are removed before the home
                // unload that leads to the deferred battle load.
                LayerManager.Tasks.Add(new UnloadAllLayerCommand());
                LayerManager.Tasks.Add(new UnloadHomeLayerCommand());
            }
        }
        else
        {
            Service<HomeService>.Instance.CurrentScreen = FeatureDefine.BATTLE;
			Cheater.AddLogDebug("LoadBattleHandler adddddddd");
            LayerManager.Tasks.Add(command);
        }
    }

    /// <summary>
    /// When a battle is left from outside battle, the loading popup opens and all layers are
    /// unloaded before the battle unload task. The screen-progress flag is cleared in every case.
    /// </summary>
    private void UnloadBattleHandler(UnloadBattleLayerCommand command)
    {
        if (LayerManager.LocationType != LocationType.Battle)
        {
            OpenLoadingPopupHandler(true);
            TimeManager.Instance.AllowPushEventTime = true;
            LayerManager.Tasks.Add(new UnloadAllLayerCommand());
        }
        LayerManager.InProgressScreen = false;
        LayerManager.Tasks.Add(command);
    }

    /// <summary>
    /// Reacts only to scenes whose root is a BattleScene. While loading from Home, it switches to
    /// Battle, toggles the camera, runs the deferred tasks and closes the loading popup. While
    /// loading from Battle, it only clears the progress flag. When a battle scene finishes, the
    /// branch below tears battle state down and brings the home back.
    /// </summary>
    private void LoadSceneHandler(SceneLoaderEvent data)
    {
		if (data.SceneRoot as BattleScene == null)
        {
            return;
        }
        switch (data.State)
        {
            case SceneState.InProgress:

                if (LayerManager.LocationType == LocationType.Home)
                {
                    LayerManager.LocationType = LocationType.Battle;
                    Service<HomeService>.Instance.CurrentScreen = FeatureDefine.BATTLE;
                    LayerManager.HomeManager.ExecuteToggleColorCamera(false);
                    Debug.LogError("cai nao truoc 1");
                    // This publishes the battle load that LoadBattleHandler deferred.
                    LayerManager.ExecuteProcessScheduleTasks();
                    CloseLoadingPopupHandler();
                }
                else if (LayerManager.LocationType == LocationType.Battle)
                {
                    LayerManager.InProgressScreen = false;
                }
                break;
            case SceneState.Done:
                Cheater.ClearLogDebug();
                if (LayerManager.LocationType == LocationType.Battle) {
                    // Asset caches, unused kernel instances and the object pool are released
                    // before the home is rebuilt.
                    AssetLoaderManager.Instance.DestroyCacheAllStronger();
                    AssetLoaderManager.Instance.RemoveDontClearSkeletons();
                    uFrameKernel.Instance.ClearUnUsedInstances();
                    ResourceManager.Instance.ClearObjectPool();
                    // Example: a screen open deferred during the battle leaves a scheduled task,
                    // so the location becomes Oak; with nothing scheduled it becomes Home.
                    LocationType locationType = LayerManager.HasScheduleTask() ? LocationType.Oak : LocationType.Home;
                    LayerManager.LocationType = locationType;
                    Service<HomeService>.Instance.CurrentScreen = locationType == LocationType.Battle ? FeatureDefine.BATTLE : FeatureDefine.NONE;
                    Service<BattleService>.Instance.ProcessPendingBattle(() =>
                    {
                        LayerManager.ReloadAtHome();
                        LayerManager.HomeManager.ExecuteToggleColorCamera(true);
                        // The home load is scheduled behind any tasks deferred earlier, then all
                        // of them are published together.
                        LayerManager.ScheduleTask(new LoadHomeLayerCommand());
                        LayerManager.ExecuteProcessScheduleTasks();
                        CloseLoadingPopupHandler();
                        LayerManager.InProgressScreen = false;
                        Service<MaintenanceService>.Instance.CheckPendingAction();
                        // Only the UserInfo data is fetched again; stamina is initialised after
                        // that data arrives.
                        List<string> listAttri = new List<string>(){typeof(UserInfo).Name};
                        LoadingScreen.GetUserData(listAttri, () => { 
                            Service<UserInfoService>.Instance.InitStamina();
                        }, true);
                    });
                }
                else
                {
                    // A battle left from outside battle (the first tutorial's, played from the
                    // loading screen) opened the loading popup as it unloaded: it closes once the
                    // scene has gone.
                    CloseLoadingPopupHandler();
                }
                break;
        }
    }
    /// <summary>
    /// Full initialization, as opposed to the replay path, which calls Init(false).
    /// </summary>
    private void InitHandler(InitCommand command)
    {
        InitialService.Init(true);
    }

    /// <summary>
    /// Opens the loading popup without fade-in, resets home state and sets the location to Home.
    /// The remaining loads are counted in NumberLoading. The home and widget completion events each
    /// decrement the count. The UnloadHomeDone subscription is what lets a scheduled battle load
    /// run after the home unloads.
    /// </summary>
    public void InitDataDoneHandler(InitDoneCommand command)
    {
        OpenLoadingPopupHandler(false);
        LayerManager.ReloadAtHome();
        TimeManager.Instance.AllowPushEventTime = true;
        // Two, because two completions are awaited: the home manager's LoadHomeDone and the widget
        // manager's LoadWidgetDone.
        LayerManager.NumberLoading = 2;
        LayerManager.LocationType = LocationType.Home;
        Service<HomeService>.Instance.CurrentScreen = FeatureDefine.NONE;
        LayerManager.HomeManager.LoadHomeDone.Subscribe(_ =>
        {
            OnLoadModuleDone();
        });
        LayerManager.WidgetManager.LoadWidgetDone.Subscribe(_ =>
        {
            OnLoadModuleDone();
        });
        LayerManager.HomeManager.UnloadHomeDone.Subscribe(_ =>
        {
            OnUnloadHomeDone();
        });
        // Both module loads start one second after this handler, once the subscriptions above are
        // in place.
        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(__ =>
        {
            LayerManager.WidgetManager.ExecuteLoadWidget();
            LayerManager.HomeManager.ExecuteLoadHome();
        });
    }

    /// <summary>
    /// Example: 2 becomes 1 and nothing happens; 1 becomes 0, the loading popup closes,
    /// LoadingSuccess is sent and the status bar starts scrolling. Later completions take the count
    /// below zero and do nothing until it is reset.
    /// </summary>
    void OnLoadModuleDone()
    {
        LayerManager.NumberLoading--;
        if (LayerManager.NumberLoading == 0)
        {
            CloseLoadingPopupHandler();
            EventNotifier<LoadingScreenEvent>.Instance.Notify("LoadingSuccess");
            StatusBarView statusview = GameObject.FindObjectOfType<StatusBarView>();
            if(statusview != null)
                statusview.EnableAutoScroll();
        }
    }
    /// <summary>
    /// Publishes any deferred commands, for example the battle load scheduled by LoadBattleHandler.
    /// </summary>
    private void OnUnloadHomeDone()
    {
        Cheater.AddLogDebug("OnUnloadHomeDone");
        LayerManager.ExecuteProcessScheduleTasks();
    }
    #endregion

    #region Handlers of Util
    /// <summary>
    /// Polls the escape key every frame. The subscription is kept in ClickDisposer so it can be
    /// disposed through the layer manager.
    /// </summary>
    private void ListenUtilEvents()
    {
        LayerManager.ClickDisposer = Observable.EveryUpdate().Where(_ => Input.GetKeyDown(KeyCode.Escape)).Subscribe(xs =>
        {
            OnClickEscapeOneTime();
        });
    }

    /// <summary>
    /// Escape is ignored while a button is processing or all buttons are disabled, while input is
    /// locked or the tutorial blocks back, during a conversation, when a close-top is already
    /// queued, while a system popup shows or while loading. Otherwise it publishes one close-top
    /// and plays the cancel sound.
    /// </summary>
    private void OnClickEscapeOneTime()
    {
        if (ButtonCommon.IsProcessing || ButtonCommon.DisableAllButton || EventSystemManager.Instance.IsLock() || Service<TutorialService>.Instance.DisableBackKey
            || Singleton<ConversationManager>.Instance.HasConversation || LayerManager.HasCloseTopInQueue() || (SimpleLayer.Instance != null && SimpleLayer.Instance.IsShowingSystemPopup())
            || LayerManager.HasLoadingPopup())
        {
            return;
        }

        Publish(new CloseTopLayerCommand());
        AudioManager.Instance.PlayLocalSound("ButtonCancel");
    }

    /// <summary>
    /// The on-screen back button uses a shorter block list than escape, and it also requires
    /// PopupCover. Here the sound plays before the close-top is published.
    /// </summary>
    public override void ClickBackLayer(LayerManagerViewModel viewModel)
    {
        base.ClickBackLayer(viewModel);
        if (EventSystemManager.Instance.IsLock() || Service<TutorialService>.Instance.DisableBackKey || Singleton<ConversationManager>.Instance.HasConversation || LayerManager.HasCloseTopInQueue()
            || LayerManager.HasLoadingPopup()
            || !LayerManager.PopupCover)
        {
            return;
        }

        AudioManager.Instance.PlayLocalSound("ButtonCancel");
        Publish(new CloseTopLayerCommand());
    }
    #endregion

    #region Handlers of SequenceTask
    /// <summary>
    /// Each start command has a matching done command. Every done type is routed to one handler
    /// that accepts the SequenceTaskDoneCommand base type.
    /// </summary>
    private void ListenSequenceEvents()
    {
        this.OnEvent<SequenceTaskKillCommand>().Subscribe(SequenceTaskKillCommandHandler);
        this.OnEvent<CheckConfirmRaidCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<CheckUnlockFeatureCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<CheckClearQuestCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<CheckUserLevelUpCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<RefeshUnlockFeatureCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<CheckDailyCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<CheckAdventureStoryCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<NotifyTutorialCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<NotifyTutorialTimerCommand>().Subscribe(SequenceCommandHandler);
        this.OnEvent<OpenStoryCommand>().Subscribe(SequenceCommandHandler);

        this.OnEvent<SequenceTaskKillDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<CheckConfirmRaidDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<CheckUnlockFeatureDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<CheckClearQuestDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<CheckUserLevelUpDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<RefeshUnlockFeatureDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<CheckDailyDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<CheckAdventureStoryDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<NotifyTutorialDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<NotifyTutorialTimerDoneCommand>().Subscribe(SequenceDoneCommandHandler);
        this.OnEvent<OpenStoryDoneCommand>().Subscribe(SequenceDoneCommandHandler);
    }
    /// <summary>
    /// Kill requests go to the front, so they run before anything already waiting.
    /// </summary>
    private void SequenceTaskKillCommandHandler(SequenceTaskKillCommand command)
    {
        LayerManager.SequenceTasks.AddFirst(command);
        ProcessSequenceCommand();
    }

    /// <summary>
    /// All other sequence commands wait in arrival order.
    /// </summary>
    private void SequenceCommandHandler(SequenceTaskCommand command)
    {
        LayerManager.SequenceTasks.AddLast(command);
        ProcessSequenceCommand();
    }
    /// <summary>
    /// Reports whether any sequence task exists, then starts at most one task if
    /// CanProcessSequenceTask allows it; otherwise the queue stays as it is. The dequeued command
    /// marks a sequence as running. Kill, adventure story, both tutorial kinds, story and unknown
    /// types publish their done command in this method. For the branches handed to a service, the
    /// next task waits until the matching done command arrives.
    /// </summary>
    private void ProcessSequenceCommand()
    {
        Service<HomeService>.Instance.HasSequentTaskRunning = LayerManager.HasSequenceTasks();
        if (!LayerManager.CanProcessSequenceTask())
        {
            return;
        }

        SequenceTaskCommand command = LayerManager.SequenceTasks.Dequeue();
        LayerManager.HasSequenceRunning = true;
        if (command is SequenceTaskKillCommand)
        {
            // Everything still queued is discarded, then the kill completes at once.
            LayerManager.SequenceTasks.Clear();
            Publish(new SequenceTaskKillDoneCommand());
        }
        else if (command is CheckConfirmRaidCommand)
        {
            Service<RaidService>.Instance.CheckConfirmRaid();
        }
        else if (command is CheckUnlockFeatureCommand)
        {
            var unlockFeatureCommand = (CheckUnlockFeatureCommand) command;
            Service<UnlockFeatureService>.Instance.CheckUnlockFeature(unlockFeatureCommand);
        }
        else if (command is CheckClearQuestCommand)
        {
            var checkClearQuestCommand = (CheckClearQuestCommand) command;
            Service<UnlockFeatureService>.Instance.CheckClearQuest(checkClearQuestCommand);
        }
        else if (command is CheckUserLevelUpCommand)
        {
            var checkUserLevelUpCommand = (CheckUserLevelUpCommand) command;
            Service<UnlockFeatureService>.Instance.CheckUserLevelUp(checkUserLevelUpCommand);
        }
        else if (command is RefeshUnlockFeatureCommand)
        {
            Service<UnlockFeatureService>.Instance.RefeshUnlockFeature();
        }
        else if (command is CheckDailyCommand)
        {
            var checkDailyCommand = (CheckDailyCommand)command;
            Service<DailyService>.Instance.CheckDaily(checkDailyCommand);
        }
        else if (command is CheckAdventureStoryCommand)
        {
            var commandDone = new CheckAdventureStoryDoneCommand();
            Singleton<ConversationManager>.Instance.OnHandleLogicChapter(() => Publish(commandDone));
        }
        else if (command is NotifyTutorialCommand)
        {
            var notifyTutorialCommand = (NotifyTutorialCommand)command;
            // The flag is set through the home service's queue, but the done command is published
            // at once, without waiting for it.
            Service<HomeService>.Instance.ProcessQueue(() =>
            {
                TutorialTriggers.Set(notifyTutorialCommand.Flag);
            });
            Publish(new NotifyTutorialDoneCommand());
        }
        else if (command is NotifyTutorialTimerCommand)
        {
            var notifyTutorialCommand = (NotifyTutorialTimerCommand)command;
            // The done command is published at once; the tutorial flag is set only after the
            // delay.
            Runner.Delay(notifyTutorialCommand.Time, () => TutorialTriggers.Set(notifyTutorialCommand.Flag));
            Publish(new NotifyTutorialTimerDoneCommand());
        }
        else if (command is OpenStoryCommand)
        {
            var cmd = (OpenStoryCommand)command;
            Singleton<ConversationManager>.Instance.ShowStoryById(cmd.ConversationId, cmd.LocatedId, cmd.StoryType, cmd.IsSave, cmd.IsShowBlackWall, () =>
                Publish(new OpenStoryDoneCommand(){ConversationId = cmd.ConversationId, StoryType = cmd.StoryType}));
        }
        else
        {
            // Unrecognized sequence commands finish immediately, so they cannot stall the queue.
            Publish(new SequenceTaskDoneCommand());
        }
    }

    /// <summary>
    /// Clears the running mark, then tries to start the next task. HasSequentTaskRunning is
    /// refreshed afterwards, so it reflects the queue after that task was dequeued.
    /// </summary>
    private void SequenceDoneCommandHandler(SequenceTaskDoneCommand command)
    {
        LayerManager.HasSequenceRunning = false;
        LayerManager.HasSequenceTask = LayerManager.CanProcessSequenceTask();
        ProcessSequenceCommand();
        Service<HomeService>.Instance.HasSequentTaskRunning = LayerManager.HasSequenceTasks();
    }
    #endregion
    /// <summary>
    /// Preloads one view model per PreloadScreenEnum value and skips values already in the
    /// CommonViewModels dictionary, so repeating the command creates nothing new. Each value's name
    /// is resolved as a type name; with throwOnError true, Type.GetType throws when no such type
    /// can be found.
    /// </summary>
    public void PreloadCommonHandler(PreloadCommonCommand cmd)
    {
		var enumValues = Enum.GetValues(typeof(PreloadScreenEnum));
        foreach (var enumValue in enumValues)
        {
            if (!LayerManagerViewModel.CommonViewModels.ContainsKey((Enum)enumValue))
            {
                // find the type
                Type contentType = Type.GetType(enumValue.ToString(), true);
                // The new view model is stored before the preload runs on the layer manager, so a
                // failure in that call does not lead to a duplicate entry later.
                var viewModel = this.CreateViewModel(contentType);
                LayerManagerViewModel.CommonViewModels.Add((Enum)enumValue, viewModel);
                LayerManager.ExecutePreloadCommonScreen(viewModel);
            }
        }
    }
}
