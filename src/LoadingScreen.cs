/*
 * Drives the start-up loading screen: it runs a chain of callback stages (system init and the
 * first batch of user data, master data sync, master resource sync, resource download) and folds
 * each stage's 0–100 progress into one weighted bar. After downloading, it either shows the
 * tutorial start button or waits for the second batch of user data and quest data and then goes to
 * the home page. The same object also resumes the opening tutorial from its last saved checkpoint,
 * switching between stories, battles and nickname entry. Instance fields and the static timescale
 * carry shared state between these asynchronous callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Assets.Scripts.Common.Conversation;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public partial class LoadingScreen : MonoBehaviour
{
    /// <summary>
    /// Upper end of every progress scale used here; stage callbacks report values in 0–100 and the
    /// combined bar is also 0–100.
    /// </summary>
    private const float MaxPercent = 100f;
    /// <summary>
    /// Progress points per second when IncreaseRemainPercent fills a stage to 100; from 40 it takes
    /// (100-40)/60 = 1 second.
    /// </summary>
    private const float AutoIncreasePercentSpeed = 60f; // between 0 and 100 in n secs
    /// <summary>
    /// Polled by WaitToHomePage at the end of each frame; the home transition starts only once this
    /// is true.
    /// </summary>
    public static bool IsuFrameInited;
    [HideInInspector]
    public bool IsStartClicked = false;
    public GameObject LoadingComponentParent;
    public GameObject NicknamePopup;
    public InputField InputNickname;
    public GameObject ButtonSkipTutorial;
    public GameObject ButtonStartTutorial;
    public Image BlackImage;
    /// <summary>
    /// Multiplier for the time-driven fake progress in EncreasePercent: 1 advances normally, 0
    /// freezes it; the PauseLoading event sets it to 0 and several stages reset it to 1.
    /// </summary>
    public static int LoadingTimescale = 1;
    /// <summary>
    /// Set by RegisterNickname and run by OnClickChangeNickname after the nickname request
    /// succeeds, so the flow that opened the popup continues.
    /// </summary>
    private Action _onSuccessRegisterNickname;
    private CutScene _cutScene;
    /// <summary>
    /// Assigned in InitSystem and run at most once through ActionUtil.ExecuteOnce after the first
    /// user-data batch arrives; it ends the init stage.
    /// </summary>
    private Action _getUserDataPhase1Success = null;
    /// <summary>
    /// Both this and _getQuestDataSuccess must be true before WaitUserDataPhase2 lets the tutorial
    /// button or the home page proceed.
    /// </summary>
    private bool _getUserDataPhase2Success = false;
    private bool _getQuestDataSuccess = false;
    private LoadingComponent _loadingComponent;

    /// <summary>
    /// Created in Start but not read anywhere in this class.
    /// </summary>
    private Timer _timer;

    public void Start()
    {
        _timer = Timer.New();
        ResetLoadingTimescale();
        StartLoading();
    }

    /// <summary>
    /// Wires up event listeners and the nested callback chain. Each stage starts only from the
    /// previous stage's success callback, except that CRM events and the second user-data batch run
    /// alongside the master resource sync.
    /// </summary>
    private void StartLoading()
    {
        GoogleAnalyticHelper.Instance.LogScreen("Loading_Init");
        _loadingComponent = UIUtil.Clone("Prefabs/LoadingComponent", LoadingComponentParent)
            .GetComponent<LoadingComponent>();
        _loadingComponent.StartLoading();
        HideBlack();
        NicknamePopup.SetActive(false);
        ButtonStartTutorial.SetActive(false);
        ButtonSkipTutorial.SetActive(false);
        // Marks start as clicked at once, so no button press is needed before loading continues.
        OnClickStartGame(); // by pass click start
        NativeHandler.InitSessionDownload();
        // Hides the per-request loading indicators during this screen; BackgroundDownload turns
        // them back on only after a network error.
        BaseRequest.DisableLoadingAll = true;
        // Returning from the first tutorial battle: the screen reappears, the checkpoint is saved,
        // caches are cleared, and the story continues up to nickname entry.
        EventNotifier<LoadingScreenEvent>.Instance.Listen("FinishBattleTutorial1", () =>
        {
            gameObject.SetActive(true);
            Service<TutorialService>.Instance.SetFinishCheckPoint(TutorialCheckPoint.Battle1);
            ClearCache(StartFromBattleTutorial1);
        });

        EventNotifier<LoadingScreenEvent>.Instance.Listen("FinishBattleTutorial2", () =>
        {
            gameObject.SetActive(true);
            Service<TutorialService>.Instance.SetFinishCheckPoint(TutorialCheckPoint.Battle2);
            ClearCache(StartFromBattleTutorial2);
        });

        // Fires once when NotifyLoadingSuccess announces the end of loading, and removes this
        // screen.
        EventNotifier<LoadingScreenEvent>.Instance.ListenOnce("LoadingSuccess", () =>
        {
            Destroy(gameObject);
        });

        EventNotifier<LoadingScreenEvent>.Instance.Listen("PauseLoading", PauseLoadingTimescale);

        float initSystemPercent = 0f;
        float syncMasterDataPercent = 0f;
        float syncMasterResourcePercent = 0f;
        float downloadPercent = 0f;

        // Weights for each stage's share of the bar. Every branch sums to 1.0, so the bar tops out
        // at 100. Example with the tutorial finished: init 100, data 100, resource 50, download 0
        // gives 50 + 15 + 7.5 = 72.5.
        var isFinishTutorial = Service<TutorialService>.Instance.IsFinishTutorialPlayerPrefs;
        float initSystemFactor = isFinishTutorial ? 0.5f : 0.2f;
        float syncMasterDataFactor = isFinishTutorial ? 0.15f : 0.5f;
        float syncMasterResourceFactor = isFinishTutorial ? 0.15f : 0.1f;
        float downloadFactor = 0.2f;

        // A data migration on a finished-tutorial device gives more weight to syncing. The flag is
        // cleared here, so only this run uses these weights.
        if (Singleton<DBManager>.Instance.IsMigrateData && isFinishTutorial)
        {
            Singleton<DBManager>.Instance.IsMigrateData = false;
            initSystemFactor = 0.3f;
            syncMasterDataFactor = 0.3f;
            syncMasterResourceFactor = 0.3f;
            downloadFactor = 0.1f;
        }

        // Recomputes the weighted total from the four captured stage values; every stage callback
        // writes its own value and then calls this.
        var updatePercent = new Action(() =>
        {
            var percent = initSystemPercent * initSystemFactor +
                syncMasterDataPercent * syncMasterDataFactor +
                syncMasterResourcePercent * syncMasterResourceFactor +
                downloadPercent * downloadFactor;
            UpdatePercentBar(percent);
        });
        
        InitSystem(updateSystemPercent =>
        {
            initSystemPercent = updateSystemPercent;
            updatePercent();
        }, () =>
        {
            SyncMasterData(updateMasterDataPercent =>
            {
                syncMasterDataPercent = updateMasterDataPercent;
                updatePercent();
            }, () =>
            {
                // Runs after master data is synced, before any resource work; the pending-purchase
                // call is placed only after this point in the chain.
                IAPManager.Instance.ProcessPendingPurchase();
                ResetLoadingTimescale();
                ResetSomeThing();
                // The second user-data batch is requested only after CRM events return. Its
                // completion just sets a flag, and WaitUserDataPhase2 waits on that flag later.
                Service<CRMService>.Instance.GetUserCRMEvents(() =>
                {
                    var listModel = Service<SyncDataService>.Instance.GetListUserModelPhase2();
                    GetUserData(listModel, () =>
                    {
                        _getUserDataPhase2Success = true;
                    });
                });
                SyncMasterResource(updateMasterResourcePercent =>
                {
                    syncMasterResourcePercent = updateMasterResourcePercent;
                    updatePercent();
                },
                () =>
                {
                    LoadTMP();
                    // Resource files are checked and renamed before the download queue is built,
                    // so files already on disk under the bundle extension count as present.
                    CheckRenameFile(() =>
                    {
                        if (Service<TutorialService>.Instance.IsTutorial())
                        {
                            GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_DOWNLOAD_1);
                            DownloadResourceTutorial(value =>
                            {
                                downloadPercent = value;
                                updatePercent();
                            });
                        }
                        else
                        {
                            DownloadResourceNormal(value =>
                            {
                                downloadPercent = value;
                                updatePercent();
                            });
                        }
                    });
                });
            });
        });

        // Stops any running download and drops every LoadingScreenEvent listener when this object
        // is destroyed, so the lambdas above do not outlive it.
        this.QueueOnDestroy(() =>
        {
            DownloadManager.Instance.Stop();
            EventNotifier<LoadingScreenEvent>.Instance.Clear();
        });

        // Download failures are routed to RetryDownloadHandler, which shows a retry popup instead
        // of failing the load.
        DownloadManager.Instance.SetRetryHandler(RetryDownloadHandler);
    }
    
    /// <summary>
    /// Looks up the bundle keyed "ExternalTMP" in the resource settings and, if the loaded object
    /// is a TMP font asset, swaps the TMP font. If any setting is missing or the asset is of
    /// another type, nothing happens.
    /// </summary>
    private void LoadTMP()
    {
        var resourceSetting = Service<MasterSettingService>.Instance.SettingResource;
        if (resourceSetting != null && resourceSetting.Bundles != null)
        {
            var itemResource = resourceSetting.Bundles.FirstOrDefault(x => x.Key == "ExternalTMP");
            if (itemResource != null)
            {
                AssetManager.Instance.LoadObjectWithoutCache(itemResource.ItemId, (o) =>
                {
                    var asset = o as TMPro.TMP_FontAsset;
                    if (asset != null)
                    {
                        AutoCreateInstance<TMPDownloader>.Instance.ChangeTMPFont(asset);
                    }
                });
            }
        }
    }
    
    /// <summary>
    /// A resource whose file was kept under the bundle extension gets its plain name back, so the
    /// download check finds it; then onSuccess runs.
    /// </summary>
    private void CheckRenameFile(Action onSuccess)
    {
        // Example: if the resource path is missing but that path plus the bundle extension exists,
        // the file is renamed to the plain path. A resource with an empty path, or with the plain
        // file already present, is left alone.
        foreach (var resource in DataService<long, MasterData>.Instance.GetAll<MasterResource>())
        {
            var path = PathHelper.GetResourcePath(resource);
            if (!string.IsNullOrEmpty(path) && !File.Exists(path) && File.Exists(path + AssetManager.AssetBundleExtension))
            {
                RenameFile(path + AssetManager.AssetBundleExtension, AssetManager.AssetBundleExtension);
            }
        }
        ActionUtil.Execute(onSuccess);
    }

    /// <summary>
    /// Strips the extension's length from the end of the name to get the target. The target is
    /// deleted first because File.Move throws when the destination exists. Any failure is
    /// swallowed, so the file stays as it was and loading goes on.
    /// </summary>
    private void RenameFile(string file, string extension)
    {
        try
        {
            var newFile = file.Substring(0, file.Length - extension.Length);
            File.Delete(newFile);
            File.Move(file, newFile);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reports 0 at once, forwards sync progress below 100, then animates from the last reported
    /// value to 100 before calling onSuccess. The tutorial and normal syncs use different service
    /// calls.
    /// </summary>
    private void SyncMasterResource(Action<float> updatePercent = null, Action onSuccess = null)
    {
        SetLoadingText(IsJpLanguage() ? "リソース同期中" : "Sync master resource");
        var percent = 0f;
        if (updatePercent != null)
        {
            updatePercent(percent);
        }

        // A value of 100 or more is ignored, so the last step to 100 always comes from the
        // IncreaseRemainPercent animation.
        Action<float> onRepeat = value =>
        {
            if (value < MaxPercent)
            {
                percent = value;
                if (updatePercent != null)
                {
                    updatePercent(value);
                }
            }
        };

        Action onSuccessSync = () => IncreaseRemainPercent(percent, updatePercent, onSuccess);

        if (Service<TutorialService>.Instance.IsTutorial())
        {
            Service<SyncDataService>.Instance.SyncMasterResourceTutorial(onRepeat, onSuccessSync);
        }
        else
        {
            Service<SyncDataService>.Instance.SyncMasterResource(onRepeat, onSuccessSync);
        }
    }

    private void PauseLoadingTimescale()
    {
        LoadingTimescale = 0;
    }

    public void ResetLoadingTimescale()
    {
        LoadingTimescale = 1;
    }

    private void ResetSomeThing()
    {
        ButtonCommon.Reset();
        EventSystemManager.Instance.Reset();
    }

    /// <summary>
    /// The init stage has no real progress source, so EncreasePercent fakes one: it climbs for 15
    /// seconds at timescale 1. When the first user-data batch arrives, the fake timer stops, the
    /// bar fills to 100, and onSuccess runs once the DB is initialised.
    /// </summary>
    private void InitSystem(Action<float> updatePercent = null, Action onSuccess = null)
    {
        SetLoadingText(IsJpLanguage() ? "初期化中" : "Init system");
        float curPercent = 0;
        var timer = EncreasePercent(15f, percent =>
        {
            curPercent = percent;
            if (updatePercent != null)
            {
                updatePercent(curPercent);
            }
        });
        // Stored in a field rather than passed along, because it is triggered from GetUserData,
        // which runs deeper in the chain through CheckUpdateApp.
        _getUserDataPhase1Success = () =>
        {
            timer.Stop();
            IncreaseRemainPercent(curPercent, updatePercent, () =>
            {
                this.UpdateUntil(() => Singleton<DBManager>.Instance.InitSuccess, onSuccess);
            });
        };
        // The order below is needed: tutorial status and settings are read only after the DB is
        // ready; then the storage check, then the update-app popup, and only after those does the
        // first user-data request go out.
        this.UpdateUntil(() => Singleton<DBManager>.Instance.InitSuccess,
            () =>
            {
                if (Service<TutorialService>.Instance.IsFinishTutorial())
                {
                    Service<TutorialService>.Instance.IsFinishTutorialPlayerPrefs = true;
                }
                Service<SettingService>.Instance.ApplySettingOnStart();
                LogInitSystem("START load user money.");
                // The timescale is reset here because a PauseLoading event may have frozen the
                // fake progress while a popup was open.
                CheckStorageMemoryWarning(() =>
                {
                    ResetLoadingTimescale();
                    CheckUpdateApp(GetUserData);
                });
            });
    }

    /// <summary>
    /// The body is compiled into calls only when the LOG_INIT_SYSTEM symbol is defined; otherwise
    /// calls to it are removed.
    /// </summary>
    [Conditional("LOG_INIT_SYSTEM")]
    private void LogInitSystem(object msg)
    {
        Debug.LogError(string.Format("[{0}]: {1}", DateTime.Now, msg));
    }

    private void SetLoadingText(string text)
    {
        _loadingComponent.SetLoadingText(text);
    }

    private static bool IsJpLanguage()
    {
        return Localize.GetCurrentLangue() == Language.Japanese;
    }

    /// <summary>
    /// Waits three frames and then empties the asset, texture, uFrame instance and object-pool
    /// caches before continuing the tutorial.
    /// </summary>
    private void ClearCache(Action onSuccess)
    {
        this.DelayFrame(3, () =>
        {
            AssetLoaderManager.Instance.DestroyCacheAllStronger();
            Singleton<StreamingTextureManager>.Instance.DestroyCacheAll();
            uFrame.Kernel.uFrameKernel.Instance.ClearUnUsedInstances();
            ResourceManager.Instance.ClearObjectPool();
            onSuccess();
        });
    }

    /// <summary>
    /// A reported free-space value of zero or below skips the warning. A positive value under the
    /// minimum shows a retry popup, which checks again 0.6 seconds after retry, as often as needed.
    /// </summary>
    private void CheckStorageMemoryWarning(Action onSuccess)
    {
        var free = Singleton<NativeHandler>.Instance.GetFreeStorageMemory();
        if (free > 0 && free < MasterSettingService.MinimumRequireMemory)
        {
            var msg = IsJpLanguage()
                ? "ストレージメモリが低すぎます\nメモリを解放してもう一度お試しください"
                : "Storage memory is too low\nPlease free up memory and try again";
            RequestHelper.ShowRetryPopup(string.Empty, msg, () =>
            {
                this.Delay(0.6f, () => CheckStorageMemoryWarning(onSuccess));
            });
        }
        else
        {
            onSuccess();
        }
    }
    
    /// <summary>
    /// Frees textures, unloads unused assets and forces a garbage collection, so memory held during
    /// loading is released before the home page.
    /// </summary>
    public void OnDestroy()
    {
        GameUtil.DestroyObj(gameObject);
        Singleton<StreamingTextureManager>.Instance.DestroyCacheAll();
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Queues the pre-nickname story followed by the stories before the second battle, and pauses
    /// at that first story's last scene to ask for a nickname. For a 5-scene story the pause index
    /// is 4.
    /// </summary>
    private void StartFromBattleTutorial1()
    {
        var listCutScene = new List<long>();
        MasterSettingTutorial masterSettingTutorial = Service<TutorialService>.Instance.GetSetting();
        listCutScene.Add(masterSettingTutorial.StoryBeforeNickname);
        listCutScene.AddRange(masterSettingTutorial.StoriesBeforeSecondBattle);
        int sceneIndex = Service<StoryService>.Instance.CountScene(masterSettingTutorial.StoryBeforeNickname) - 1;
        var pauseData = new PauseData()
        {
            SceneIndex = sceneIndex,
            PauseAction = RegisterNickname
        };
        Service<TutorialService>.Instance.WaitForListStory(listCutScene, pauseData, StartBattleTutorial2);
    }

    /// <summary>
    /// Resumes after a saved nickname checkpoint: it plays only the stories before the second
    /// battle, over a black background, and then starts that battle.
    /// </summary>
    private void StartFromInputNickname()
    {
        var masterSettingTutorial = Service<TutorialService>.Instance.GetSetting();
        ShowBlack();
        Service<TutorialService>.Instance.WaitForListStory(masterSettingTutorial.StoriesBeforeSecondBattle, StartBattleTutorial2);
    }

    /// <summary>
    /// Starts the second tutorial battle and hides this screen half a second later, while the
    /// battle takes over.
    /// </summary>
    private void StartBattleTutorial2()
    {
        GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_BATTLE_2);
        var stage = Service<TutorialService>.Instance.GetTutorialStage2();
        BattleManager.Instance.InputBattleTutorial(stage);
        BattleManager.Instance.PlayBattleTutorial();
        this.Delay(0.5f, () => gameObject.SetActive(false));
    }

    /// <summary>
    /// Resumes after the second battle. It plays the closing stories, then stops any background
    /// download and restarts the normal download with the raw bar, which leads to
    /// WaitUserDataPhase2 and the home page.
    /// </summary>
    private void StartFromBattleTutorial2()
    {
        var masterSettingTutorial = Service<TutorialService>.Instance.GetSetting();
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new SetCameraClearFlagCammand { IsBlack = true });
        Service<TutorialService>.Instance.WaitForListStory(masterSettingTutorial.StoriesAfterSecondBattle, () =>
        {
            _loadingComponent.SetLoadingText(string.Empty);
            GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.DOWNLOAD_CONTENT_3);
            GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_DOWNLOAD_2);
            DownloadManager.Instance.Stop(() => { DownloadResourceNormal(UpdatePercentBar);});
        });
    }

    /// <summary>
    /// Shows the update popup when update settings exist and passes onSuccess as its callback; with
    /// no settings, loading continues at once.
    /// </summary>
    private void CheckUpdateApp(Action onSuccess)
    {
		if (Service<MasterSettingService>.Instance.UpdateApp != null)
        {
			RequestHelper.ShowUpdateAppPopup(
				Service<MasterSettingService>.Instance.GetUpdateAppTitle(),
				Service<MasterSettingService>.Instance.GetUpdateAppMessage(),
				Service<MasterSettingService>.Instance.GetUpdateAppActionSchema(),
				Service<MasterSettingService>.Instance.UpdateApp.IsForceUpdate,
				onSuccess);
        }
        else
        {
            onSuccess();
        }
    }

    /// <summary>
    /// Requests the first user-data batch and the quest data at the same time. A missing UserInfo
    /// before the request marks a new user, whose starting gold and ruby are logged once the data
    /// arrives.
    /// </summary>
    private void GetUserData()
    {
        var listModel = Service<SyncDataService>.Instance.GetListUserModelPhase1();
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        bool isNewUser = userInfo == null;

        GetUserData(listModel, () =>
        {
            if (isNewUser)
            {
                var newUser = Service<UserInfoService>.Instance.UserInfo;
                var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
                GoogleAnalyticHelper.Instance.LogSourceGold("InitGame", (int)userMoney.Gold, (int)userMoney.Gold);
                GoogleAnalyticHelper.Instance.LogSourceRuby("InitGame", (int)userMoney.Ruby, newUser.BoughtRuby, newUser.FreeRuby);
            }

            // Takes the ref so that the init-stage continuation runs at most once.
            ActionUtil.ExecuteOnce(ref _getUserDataPhase1Success);
        });

        var request = new GetQuestDataRequest();
        request.Request((GetQuestDataRespone respone) => { _getQuestDataSuccess = true; });
    }

    //Requests the models in batches of ten
    public static void GetUserData(List<string> listModel, Action onSuccess, bool disableLoading = false)
    {
        // Sends the models in batches of up to ten and starts the next request only after the
        // previous response. 25 models give requests of 10, 10 and 5. An empty list still sends
        // one empty request before onSuccess.
        var currentIndex = 0;
        Action getUserData = null;
        getUserData = () =>
        {
            var list = new List<string>();
            for (var i = 0; i < 10; i++)
            {
                if (currentIndex < listModel.Count)
                {
                    list.Add(listModel[currentIndex]);
                    currentIndex++;
                }
            }
        
            var request = new GetAllUserDataRequest()
            {
                ListModel = list
            };
            request.SetDisableLoading(disableLoading);
            request.Request((GetAllUserDataResponse response) =>
            {
                foreach (var dic in response.UserData)
                {
                    var model = dic.Key;
                    // For each model, every record is cached by its _id. The collected id set is
                    // then passed to SyncIds for that model; duplicate ids enter the set once.
                    var list1 = Parser.GetList(response.UserData, model);
                    var ids = new HashSet<long>();
                    foreach (var o in list1)
                    {
                        var data = o as Dictionary<string, object>;
                        var id = Parser.GetLong(data, "_id");
                        if (!ids.Contains(id))
                        {
                            ids.Add(id);
                        }
                        DataService<long, UserData>.Instance.PutCache(model, id, data); ;
                    }
                    DataService<long, UserData>.Instance.SyncIds(model, ids);
                }
                if (currentIndex < listModel.Count)
                {
                    getUserData();
                }
                else
                {
                    ActionUtil.Execute(onSuccess);
                }
            });
        };
        getUserData();
    }

    /// <summary>
    /// Same shape as SyncMasterResource: reports 0, forwards sync progress below 100, then animates
    /// the rest to 100 before onSuccess.
    /// </summary>
    private void SyncMasterData(Action<float> updatePercent = null, Action onSuccess = null)
    {
        ResetLoadingTimescale();
        SetLoadingText(IsJpLanguage() ? "データ同期中" : "Sync master data");
        var isTutorial = Service<TutorialService>.Instance.IsTutorial();
        var percent = 0f;
        if (updatePercent != null)
        {
            updatePercent(percent);
        }

        Service<SyncDataService>.Instance.SyncMasterData(isTutorial, () => IncreaseRemainPercent(percent, updatePercent, onSuccess), value =>
        {
            if (value < MaxPercent)
            {
                percent = value;
                if (updatePercent != null)
                {
                    updatePercent(percent);
                }
            }
        });
    }

    /// <summary>
    /// The fill time grows with the gap. From 70 it takes (100-70)/60 = 0.5 seconds through
    /// UpdateValue, which reports each step to updatePercent and then runs onSuccess.
    /// </summary>
    private void IncreaseRemainPercent(float percent, Action<float> updatePercent, Action onSuccess)
    {
        var time = (MaxPercent - percent) / AutoIncreasePercentSpeed;
        this.UpdateValue(percent, MaxPercent, time, updatePercent, onSuccess);
    }

    /// <summary>
    /// Downloads the tutorial resource queue with real progress. It logs the download time only
    /// while the first content download is not yet marked finished, then waits for user data before
    /// showing the tutorial button.
    /// </summary>
    private void DownloadResourceTutorial(Action<float> updatePercent)
    {
        if (Service<GADataService>.Instance.Data.IsFinishDownloadContent1 == false)
        {
            GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.DOWNLOAD_CONTENT_1);
        }

        var startDownloadTime = TimeHelper.CurrentTimeStamp();
        if (updatePercent != null)
        {
            updatePercent(0f);
        }

        var timer = Timer.New();
        Service<MasterResourceService>.Instance.GetDownloadQueueTutorial(queueDownload =>
        {
            DownloadManager.Instance.Download(queueDownload, () =>
            {
                if (Service<GADataService>.Instance.Data.IsFinishDownloadContent1 == false)
                {
                    var spentDownloadTime = TimeHelper.CurrentTimeStamp() - startDownloadTime;
                    GoogleAnalyticHelper.Instance.LogTiming("Time to Download Tutorial Resources", "Download complete", spentDownloadTime);
                }
                WaitUserDataPhase2(ShowTutorialButton);
            }, OnUpdateStatusDownload, updatePercent);
        });
    }

    /// <summary>
    /// Returns the running updater so the caller can stop it. Speed is always 100/time per second,
    /// scaled by LoadingTimescale and clamped to maxPercent. With time 15 and max 50, it reaches 50
    /// after 7.5 seconds and stays there.
    /// </summary>
    private Runner EncreasePercent(float time, Action<float> update, float maxPercent = 100f)
    {
        var percent = 0f;
        if (update != null)
        {
            update(percent);
        }

        var speed = MaxPercent / time;
        var timer = this.Update(() =>
        {
            percent = Mathf.Clamp(percent + speed * Time.deltaTime * LoadingTimescale, 0f, maxPercent);
            if (update != null)
            {
                update(percent);
            }
        });
        return timer;
    }
    
    /// <summary>
    /// Nickname registration comes first, if it is needed. The bar then creeps up to at most 50
    /// while the download queue is built, and the real download fills whatever remains above that
    /// point.
    /// </summary>
    private void DownloadResourceNormal(Action<float> updatePercent)
    {
        RegisterNickname(() =>
        {
            HideBlack();
            if (_loadingComponent != null)
            {
                _loadingComponent.ShowLoadingPanel(true);
            }
            var startDownloadTime = TimeHelper.CurrentTimeStamp();
            float curPercent = 0;
            var timer = EncreasePercent(15f, percent =>
            {
                curPercent = percent;
                if (updatePercent != null)
                {
                    updatePercent(curPercent);
                }
            }, 50f);
            var timerDownloadMasterData = Timer.New();
            Service<MasterResourceService>.Instance.GetDownloadQueueNormal(queueDownload =>
            {
                // Stops the fake climb and locks the current value as the base. For example, 30
                // leaves 70 for the download itself.
                timer.Stop();
                var remainPercent = MaxPercent - curPercent;
                var needDownload = queueDownload.Count > 0;
                DownloadManager.Instance.Download(queueDownload, () =>
                {
                    if (Service<TutorialService>.Instance.IsTutorial())
                    {
                        GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.DOWNLOAD_CONTENT_3);
                    }

                    if (needDownload)
                    {
                        var spentDownloadTime = TimeHelper.CurrentTimeStamp() - startDownloadTime;
                        GoogleAnalyticHelper.Instance.LogTiming("Time to Download Resources", "Download complete", spentDownloadTime);
                    }
                    // Unused resources are deleted only after a successful download, and the home
                    // page waits for the second user-data batch and the quest data.
                    Service<SyncDataService>.Instance.DeleteUnusedResources(() =>
                    {
                        WaitUserDataPhase2(ToHomePage);
                    });
                }, OnUpdateStatusDownload, downloadPercent =>
                {
                    // Maps download progress onto the remaining range: base 30 with the download
                    // at 50 gives 30 + 70 * 0.5 = 65.
                    var updateValue = curPercent + remainPercent * (downloadPercent / MaxPercent);
                    if (updatePercent != null)
                    {
                        updatePercent(updateValue);
                    }
                });
            });
        });
    }

    /// <summary>
    /// Used by both the tutorial and normal paths, so neither continues before phase-2 user data
    /// and quest data are both in.
    /// </summary>
    private void WaitUserDataPhase2(Action onSuccess)
    {
        this.UpdateUntil(() => _getUserDataPhase2Success && _getQuestDataSuccess, onSuccess);
    }

    private void ShowTutorialButton()
    {
        if (_loadingComponent != null)
        {
            _loadingComponent.ShowLoadingPanel(false);
        }
        if (ButtonSkipTutorial != null)
        {
            ButtonStartTutorial.SetActive(true);
        }

        // Marks the first content download as done and saves it, which also turns off the
        // first-time timing log in DownloadResourceTutorial.
        if (Service<GADataService>.Instance.Data.IsFinishDownloadContent1 == false)
        {
            Service<GADataService>.Instance.Data.IsFinishDownloadContent1 = true;
            Service<GADataService>.Instance.UpdateData();
            GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.DOWNLOAD_CONTENT_1);
        }
    }

    /// <summary>
    /// Hides both buttons, registers a one-time LoadHome listener that marks the tutorial finished,
    /// and then resumes from the saved checkpoint.
    /// </summary>
    public void OnClickStartTutorial()
    {
        ButtonSkipTutorial.SetActive(false);
        ButtonStartTutorial.SetActive(false);
        ShowBlack();
        EventNotifier<TutorialEvent>.Instance.ListenOnce("LoadHome", () =>
        {
            GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_HOME_SCREEN);
            Service<TutorialService>.Instance.SetFinishTutorial();
        });
        InitTutorialGacha();
        CheckResumeTutorial();
    }
    
    private void InitTutorialGacha()
    {
        Service<TutorialService>.Instance.SetStarted(TutorialDefine.Gacha);
    }

    /// <summary>
    /// Shows a "current/total" count such as "3/10"; a total of zero clears the text.
    /// </summary>
    private void OnUpdateStatusDownload(int current, int total)
    {
        var text = total > 0 ? string.Format("{0}/{1}", current, total) : string.Empty;
        _loadingComponent.SetLoadingText(text);
    }

    /// <summary>
    /// Skips straight to onSuccess if the nickname was already changed. Otherwise it opens the
    /// popup with a random preset name and stores a continuation that saves the nickname checkpoint
    /// and then calls onSuccess.
    /// </summary>
    private void RegisterNickname(Action onSuccess)
    {
        if (Service<UserInfoService>.Instance.AlreadyChangeNickname())
        {
            onSuccess();
            return;
        }

        GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_INPUT_NICKNAME);
        var index = Random.Range(0, GameDefine.RANDOM_NICKNAMES.Length);
        InputNickname.text = GameDefine.RANDOM_NICKNAMES[index];
        NicknamePopup.SetActive(true);
        _loadingComponent.ShowLoadingPanel(false);
        _loadingComponent.ShowInfoPanel(false);
        HideBlack();
        uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new SetCameraClearFlagCammand { IsBlack = true });
        _onSuccessRegisterNickname = () =>
        {
            Service<TutorialService>.Instance.SetFinishCheckPoint(TutorialCheckPoint.InputNickname, onSuccess);
            GoogleAnalyticHelper.Instance.LogTutorialEventEnd(GADefine.TutorialValues.INPUT_NICKNAME);
        };
        GoogleAnalyticHelper.Instance.LogTutorialScreen(GADefine.TutorialValues.INPUT_NICKNAME);
    }

    /// <summary>
    /// Sends the typed nickname. Only on success does it close the popup and run the stored
    /// continuation; the field stays null when no continuation was set.
    /// </summary>
    public void OnClickChangeNickname()
    {
        var action = new RegisterNicknameAction
        {
            Nickname = InputNickname.text,
            IsLoading = true
        };
        action.Execute(() =>
        {
            NicknamePopup.SetActive(false);
            _loadingComponent.ShowInfoPanel(true);
            if (_onSuccessRegisterNickname != null)
            {
                _onSuccessRegisterNickname();
            }
        });
    }

    private void UpdatePercentBar(float percent)
    {
        if (_loadingComponent != null)
        {
            _loadingComponent.UpdatePercentBar(percent);
        }
    }

    /// <summary>
    /// Marks the tutorial finished, then syncs resources and runs the normal download. Both drive
    /// the bar directly, without the start-up stage weights.
    /// </summary>
    public void SkipTutorial()
    {
        ButtonSkipTutorial.SetActive(false);
        ButtonStartTutorial.SetActive(false);
        _loadingComponent.ShowLoadingPanel(true);
        Service<TutorialService>.Instance.SetFinishTutorial(() =>
        {
            SyncMasterResource(UpdatePercentBar, () =>
            {
                DownloadResourceNormal(UpdatePercentBar);
            });
        });
        Service<TutorialService>.Instance.SkipGuideFeature = true;
        InitTutorialGacha();
    }

    /// <summary>
    /// Syncs resources and queues the normal download in the background while tutorial scenes play.
    /// Loading indicators stay off unless a network error occurs, and they are switched off again
    /// once the sync completes.
    /// </summary>
    private void BackgroundDownload()
    {
        //When detect network error, enable loading request
        EventNotifier<TutorialEvent>.Instance.ListenOnce("OnNetworkError", () =>
        {
            BaseRequest.DisableLoadingAll = false;
        });
        Service<SyncDataService>.Instance.SyncMasterResource(null, () =>
        {
            BaseRequest.DisableLoadingAll = true;
            Service<MasterResourceService>.Instance.GetDownloadQueueNormal(queueDownload =>
            {
                DownloadManager.Instance.DownloadInBackground(true);
                DownloadManager.Instance.Download(queueDownload);
            });
        });
    }

    /// <summary>
    /// Shows the black overlay in place of the loading background. Both ShowBlack and HideBlack do
    /// nothing unless the image and the loading component both exist.
    /// </summary>
    private void ShowBlack()
    {
        if (BlackImage != null && _loadingComponent != null)
        {
            BlackImage.enabled = true;
            _loadingComponent.EnableBackground(false);
        }
    }

    private void HideBlack()
    {
        if (BlackImage != null && _loadingComponent != null)
        {
            BlackImage.enabled = false;
            _loadingComponent.EnableBackground(true);
        }
    }

    /// <summary>
    /// The latest checkpoint is checked first (second battle, then nickname, then first battle), so
    /// the furthest point reached wins. Without any checkpoint, the opening cut scenes play.
    /// </summary>
    private void CheckResumeTutorial()
    {
        if (Service<TutorialService>.Instance.IsFinishCheckPoint(TutorialCheckPoint.Battle2))
        {
            StartFromBattleTutorial2();
            BackgroundDownload();
        }
        else if (Service<TutorialService>.Instance.IsFinishCheckPoint(TutorialCheckPoint.InputNickname))
        {
            StartFromInputNickname();
            BackgroundDownload();
        }
        else if (Service<TutorialService>.Instance.IsFinishCheckPoint(TutorialCheckPoint.Battle1))
        {
            StartFromBattleTutorial1();
            BackgroundDownload();
        }
        else
        {
            // The cut-scene object is created once and reused. Both finishing and skipping lead to
            // OnCutSceneComplete.
            var masterSettingTutorial = Service<TutorialService>.Instance.GetSetting();
            var listCutScene = new Queue<long>();
            foreach (var cut in masterSettingTutorial.CutScenes)
            {
                listCutScene.Enqueue(cut);
            }
            if (_cutScene == null)
            {
                _cutScene = UIUtil.Clone("Prefabs/CutScene/CutScene", gameObject).GetComponent<CutScene>();
            }
            _loadingComponent.ShowInfoPanel(false);
            _cutScene.gameObject.SetActive(true);
            _cutScene.OnSkipAction = OnCutSceneComplete;
            _cutScene.LoadScene(listCutScene, OnCutSceneComplete);
            GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_ANIMATION);
        }
    }

    /// <summary>
    /// Removes the cut scene and starts the background download. It plays the stories before the
    /// first battle, then launches that battle and hides this screen.
    /// </summary>
    private void OnCutSceneComplete()
    {
        if (_cutScene != null)
        {
            Destroy(_cutScene.gameObject);
        }
        BackgroundDownload();
        var masterSettingTutorial = Service<TutorialService>.Instance.GetSetting();
        Service<TutorialService>.Instance.WaitForListStory(masterSettingTutorial.StoriesBeforeFirstBattle, () =>
        {
            GoogleAnalyticHelper.Instance.LogScreenTutorial(FirstTutorialScreen.FIRSTTUTORIAL_BATTLE_1);
            BattleManager.Instance.InputBattleTutorial(Service<TutorialService>.Instance.GetTutorialStage1(), true);
            BattleManager.Instance.PlayBattleTutorial();
            _loadingComponent.ShowInfoPanel(true);
            gameObject.SetActive(false);
        });
    }

    public void OnClickStartGame()
    {
        IsStartClicked = true;
    }

    /// <summary>
    /// The Unity null check catches an already destroyed component, in which case nothing runs.
    /// </summary>
    private void ToHomePage()
    {
        if (this == null) return;
        ResetSomeThing();
        Service<TutorialService>.Instance.CheckResumeTutorial();
        if (gameObject != null)
        {
            StartCoroutine(WaitToHomePage());
        }
    }

    /// <summary>
    /// Before going home, it waits for the uFrame flag and for any system popup to close. The home
    /// transition then depends on whether a saved battle continues; both outcomes end with
    /// NotifyLoadingSuccess.
    /// </summary>
    private IEnumerator WaitToHomePage()
    {
        while (!IsuFrameInited) yield return new WaitForEndOfFrame();

        //wait for system popup
        while (SimpleLayer.Instance != null && SimpleLayer.Instance.IsShowingSystemPopup())
        {
            yield return null;
        }

        BattleManager.Instance.CheckContinueCurrentBattle(() =>
        {
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new InitCommand { });
            NotifyLoadingSuccess();
        }, NotifyLoadingSuccess);
    }

    /// <summary>
    /// The LoadingSuccess notification triggers the listener that destroys this game object, so the
    /// follow-up is scheduled through the static Runner.
    /// </summary>
    private void NotifyLoadingSuccess()
    {
        Service<HomeService>.Instance.ToHomeFromLoading = true;
        EventNotifier<LoadingScreenEvent>.Instance.Notify("LoadingSuccess");
        // Four seconds after the home screen is reached, input and button state is reset, but only
        // if the player is still home, all socket requests succeeded and no conversation is open.
        // Buttons are re-enabled only when no tutorial is waiting or running.
        Runner.UpdateUntil(() => Service<HomeService>.Instance.AtHome, () =>
        {
            Runner.Delay(4f, () =>
            {
                if (Service<HomeService>.Instance.AtHome && SocketRequest.IsAllRequestSuccess &&
                    !Singleton<ConversationManager>.Instance.HasConversation)
                {
                    EventSystemManager.Instance.Reset();
                    ButtonCommon.ResetIsProcessing();
                    if (!Service<TutorialService>.Instance.IsWaitingOrRunningTutorial())
                    {
                        ButtonCommon.ResetDisableAllButton();
                    }
                }
            });
        });
    }

    /// <summary>
    /// Maps each download error to a localised message and hands the retry action to the popup. An
    /// error type not listed here gets an empty message.
    /// </summary>
    private static void RetryDownloadHandler(DownloadErrorType error, Action retry)
    {
        var message = string.Empty;
        switch (error)
        {
            case DownloadErrorType.Connection:
                message = IsJpLanguage() ? "通信エラー\nネットワーク接続状況を確認してください" : "Error download file\nPlease check internet connection";
                break;
            case DownloadErrorType.Timeout:
                message = IsJpLanguage() ? "時間切れ\n通信状況が安定した場所で再度お試しください。" : "Download file timeout\nInternet connection may be slow";
                break;
            case DownloadErrorType.Checksum:
                message = IsJpLanguage() ? "ダウンロードファイルエラー" : "Invalid download file";
                break;
            case DownloadErrorType.WriteFile:
                message = IsJpLanguage() ? "デバイスの空容量が足りないため、インストール出来ません。" : "Error write download file\nPlease check device memory";
                break;
        }
        RequestHelper.ShowRetryPopup(string.Empty, message, retry);
    }
}
