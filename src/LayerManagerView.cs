/*
 * Runs a Unity UI layer system. Layer commands are queued in TasksOnAdd and run one at a time:
 * CheckProcessTask dequeues a command, runs ProcessTask as a coroutine with a timeout, and
 * ProcessTaskDone or DisposeCurrentTask moves on to the next command. Open and close commands
 * build or reparent layer and content views under the screen, popup or system parents. Bound
 * view-model changes fade cover images in and hide them by moving them far off screen. They also
 * load a background sprite for each screen and popup, releasing the previous one through the
 * stored id and reference pairs. On device it also hosts a shared native web view and a tooltip.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using TMPro;

public class LayerManagerView : LayerManagerViewBase
{
    public float FadeBackgroundDuration = 0.1f;
    /// <summary>
    /// Builds the layer object's name, e.g. ContentViewName "ShopView" gives "LayerShopView".
    /// </summary>
    private const string LayerNameFormat = "Layer{0}";
    /// <summary>
    /// Prefab used for Screen layers; every other layer type uses LayerPopup.
    /// </summary>
    private const string LayerNormal = "Layer";
    private const string LayerPopup = "LayerPopup";
    /// <summary>
    /// Removed from a view-model type name to form the settings key, e.g. a type named
    /// "ShopViewModel" gives the key "Shop".
    /// </summary>
    private const string PostfixViewModel = "ViewModel";
    /// <summary>
    /// The screen cover fades from transparent black to opaque white, while the popup and system
    /// covers fade to black at alpha 160/255 (about 0.63).
    /// </summary>
    private static readonly Color ScreenColorActive = new Color(1f, 1f, 1f, 1f);
    private static readonly Color ScreenColorInActive = new Color(0f, 0f, 0f, 1f);
    private static readonly Color ColorActive = new Color(0f, 0f, 0f, 160 / 255f);
    private static readonly Color ColorInActive = new Color(0f, 0f, 0f, 0f);
    /// <summary>
    /// Used as offsetMin with its negation as offsetMax, so an active popup or system cover reaches
    /// 100 units past the parent's left and right edges and 160 units past its top and bottom.
    /// </summary>
    private static readonly Vector2 OffsetMinPopup = new Vector2(-100f, -160);
    private static readonly Vector2 OffsetMinScreen = new Vector2(-51f, -31f);
    /// <summary>
    /// Hidden covers stay active but have both offsets set here, which pushes them 10000 units
    /// down.
    /// </summary>
    private static readonly Vector2 OffsetInactive = new Vector2(0, -10000);
    private static readonly Vector3 PositionScreen = Vector3.zero;
    /// <summary>
    /// The screen cover is hidden by moving its world position to y = -10000 instead of
    /// deactivating it.
    /// </summary>
    private static readonly Vector3 PositionScreenInactive = new Vector3(0, -10000f, 0);

    public Transform _ScreenLayer;
    public Transform _PopupLayer;
    public Transform _SystemLayer;
    public Transform _ToolTipLayer;
    public GameObject ToolTipTemplate;
    public TextMeshProUGUI ToolTipText;

    public Image _ImgScreenCover;
    public Image _ImgPopupCover;
    public Image _ImgSystemCover;

    public Image _ImgPopupBg;

    public RectTransform _RectScreenCover;
    public RectTransform _RectPopupCover;
    public RectTransform _RectSystemCover;

    public Transform _TransPopupCover;
    public Canvas _CanvasPopupCover;
    public Transform _TransSystemCover;

    /// <summary>
    /// Kept so that a new toggle can kill a fade that is still running before it starts another.
    /// </summary>
    private DG.Tweening.Tweener _tweenerScreenCover;
    private DG.Tweening.Tweener _tweenerPopupCover;
    private DG.Tweening.Tweener _tweenerSystemCover;

    private DG.Tweening.Tweener _tweenFadeBg;
    /// <summary>
    /// The last applied cover states. Repeated values are ignored, and because the defaults are
    /// false, an initial false is ignored too.
    /// </summary>
    private bool _previousScreenCover;
    private bool _previousPopupCover;
    private bool _previousSystemCover;

    /// <summary>
    /// Id and reference handle of the loaded screen and popup sprites. Both are passed to
    /// UnloadSprite when replaced, and an id of 0 means nothing is loaded.
    /// </summary>
    private long _lastImgBackground;
    private long _lastImgBackgroundRef;
    private long _lastPopupBackground;
    private long _lastPopupBackgroundRef;
    /// <summary>
    /// The running background coroutine, stopped on the next screen change so that only the latest
    /// screen's background is applied.
    /// </summary>
    private Coroutine _loadScreenBgAsyn;

    /// <summary>
    /// Subscription for the timed task now running. It is disposed on timeout and in OnDestroy.
    /// </summary>
    private IDisposable _disposeProcessTask;
    [HideInInspector] public bool HasSequenceTask;
    /// <summary>
    /// The command now being processed. DisposeCurrentTask reads it to abandon a failed task.
    /// </summary>
    private LayerCommand _currentCommand;

    /// <summary>
    /// Static, so one native web view is created lazily and shared by every instance.
    /// </summary>
    private static IWebView web;

    /// <summary>
    /// Assigned in Start, so Instance is null until then.
    /// </summary>
    private static LayerManagerView _instance;

    /// <summary>
    /// Call if URL will be load
    /// </summary>
    /// <param name="url"></param>
    /// <param name="rectTransform"></param>
    public void ShowWebView(string url, RectTransform rectTransform)
    {
        // Converts the RectTransform to a screen rectangle and uses the Rect overload.
        Rect anchorScreenRect = Utilities.GetScreenRect(rectTransform);
        ShowWebView(url, anchorScreenRect);
    }

    public void ShowWebView(string url, Rect rect)
    {
        url = WebViewElement.FormatURL(url);
        // In the Windows and macOS editors no web view is created, so web stays null and the call
        // does nothing. Android gets the Android view, and every other runtime platform gets the
        // iOS one.
        if (web == null && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                web = new WebViewAndroid();
            }
            else
            {
                web = new WebViewIOS();
            }

            web.Init(gameObject.name);
            // The error callback is registered by this GameObject's name and the method name as a
            // string, so it must match LoadWebviewError below.
            web.SetCallbackError(gameObject.name, "LoadWebviewError");
        }

        if (web != null)
        {
            // The rectangle is truncated to ints and passed as xMin, yMin, width and height.
            web.SetMargins((int)rect.xMin, (int)rect.yMin, (int)rect.width, (int)rect.height);
            web.LoadURL(url);
            web.SetVisibility(true);
        }
    }

    public void CloseWebView()
    {
        // Only closes the view; the static instance is kept and reused by the next ShowWebView.
        if (web != null)
        {
            web.CloseWebView();
        }
    }

    public void LoadWebviewError(string message)
    {
        Debug.LogError(message);
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // Tells LoadingScreen that uFrame binding has finished.
        LoadingScreen.IsuFrameInited = true;
    }


    protected override void OnDestroy()
    {
        // Tear-down: close the web view, dispose the task timeout and stop coroutines, then
        // dispose the shared common view models and destroy the common views. The static
        // dictionaries are cleared so they keep no destroyed objects.
        CloseWebView();

        if (_disposeProcessTask != null)
        {
            _disposeProcessTask.Dispose();
        }
        StopAllCoroutines();
        foreach (KeyValuePair<Enum, ViewModel> item in LayerManagerViewModel.CommonViewModels)
        {
            item.Value.Dispose();
        }
        LayerManagerViewModel.CommonViewModels.Clear();
        foreach (KeyValuePair<Enum, ViewBase> item in LayerManagerViewModel.CommonViews)
        {
            Destroy(item.Value.gameObject);
        }
        LayerManagerViewModel.CommonViews.Clear();
    }

    /// <summary>
    /// Passes the flag to the widget manager, its status bar and the home manager, each one only if
    /// present.
    /// </summary>
    public override void HasSequenceTaskChanged(bool arg1)
    {
        base.HasSequenceTaskChanged(arg1);
        if (LayerManager.WidgetManager != null)
        {
            LayerManager.WidgetManager.HasSequenceTask = arg1;
            if (LayerManager.WidgetManager.StatusBar != null)
            {
                LayerManager.WidgetManager.StatusBar.HasSequenceTask = arg1;
            }
        }
        if (LayerManager.HomeManager != null)
        {
            LayerManager.HomeManager.HasSequenceTask = arg1;
        }
    }

    #region COVER_SCREEN_HANDLERS
    /// <summary>
    /// Returns early if the same non-zero id is already loaded. An id of 0 or less hides the image;
    /// otherwise the sprite loads asynchronously. _lastImgBackground changes only in the callback,
    /// so a second request for the same id before the load finishes is not skipped.
    /// </summary>
    private void SetScreenBackground(Image image, long arg1)
    {
        if (_lastImgBackground == arg1 && arg1 != 0)
        {
            return;
        }

        if (arg1 <= 0)
        {
            ViewBase.SetActive(image, false);
        }
        else
        {
            long imgId = arg1;
            AssetManager.Instance.LoadSpriteWithReference(imgId, (refId, spr) =>
            {
                if (spr != null)
                {
                    ViewBase.SetImage(image, spr);
                    image.SetNativeSize();
                    ViewBase.SetActive(image, true);
                }
                else
                {
                    ViewBase.SetActive(image, false);
                }

                // Example: last id 5, request 7. Sprite 7 is shown, sprite 5 is unloaded with its
                // stored reference, and 7 and its reference are recorded. A reload of the same id
                // unloads nothing.
                if (_lastImgBackground != imgId)
                {
                    AssetManager.Instance.UnloadSprite(_lastImgBackground, _lastImgBackgroundRef);
                    _lastImgBackground = imgId;
                    _lastImgBackgroundRef = refId;
                }
            });
        }
    }

    /// <summary>
    /// Works like SetScreenBackground but uses the popup id and reference pair; arg1 &lt; 1 means
    /// the same as &lt;= 0 for a long.
    /// </summary>
    private void SetPopupBackground(Image image, long arg1)
    {
        if (_lastPopupBackground == arg1 && arg1 != 0)
        {
            return;
        }

        if (arg1 < 1)
        {
            ViewBase.SetActive(image, false);
        }
        else
        {
            long imgId = arg1;
            AssetManager.Instance.LoadSpriteWithReference(arg1, (redId, spr) =>
            {
                if (spr != null)
                {
                    ViewBase.SetImage(image, spr);
                    image.SetNativeSize();
                    ViewBase.SetActive(image, true);
                }
                else
                {
                    ViewBase.SetActive(image, false);
                }

                if (_lastPopupBackground != imgId)
                {
                    AssetManager.Instance.UnloadSprite(_lastPopupBackground, _lastPopupBackgroundRef);
                    _lastPopupBackground = imgId;
                    _lastPopupBackgroundRef = redId;
                }
            });
        }
    }

    /// <summary>
    /// Active covers get symmetric offsets, e.g. OffsetMinPopup gives offsetMin (-100,-160) and
    /// offsetMax (100,160). Inactive covers get OffsetInactive on both sides.
    /// </summary>
    private void ShowCover(RectTransform rect, bool arg1, Vector2 offsetMin)
    {
        if (rect == null)
        {
            return;
        }
        if (arg1)
        {
            rect.offsetMin = offsetMin;
            rect.offsetMax = -offsetMin;
        }
        else
        {
            rect.offsetMin = OffsetInactive;
            rect.offsetMax = OffsetInactive;
        }
    }

    /// <summary>
    /// Sets the world position, not anchored offsets, and ignores positon when hiding.
    /// </summary>
    private void ShowScreenCover(RectTransform rect, bool arg1, Vector3 positon)
    {
        if (rect == null)
        {
            return;
        }
        if (arg1)
        {
            rect.position = positon;
        }
        else
        {
            rect.position = PositionScreenInactive;
        }
    }

    public override void PopupCoverIndexChanged(int arg1)
    {
        base.PopupCoverIndexChanged(arg1);
        // The same index sets both the cover's sibling order and its canvas sorting order.
        ViewBase.SetSiblingIndex(_TransPopupCover, arg1);
        _CanvasPopupCover.sortingOrder = arg1;
    }

    public override void CurrentScreenChanged(Type arg1)
    {
        base.CurrentScreenChanged(arg1);
        // Stops any background load that has not finished, so a fast screen switch does not apply
        // an older screen's background.
        if (_loadScreenBgAsyn != null)
        {
            StopCoroutine(_loadScreenBgAsyn);
        }
        _loadScreenBgAsyn = StartCoroutine(SetScreenBackgroundAsyn(arg1));
    }

    private IEnumerator SetScreenBackgroundAsyn(Type arg1)
    {
        // Waits two frames before resolving the background; a screen change within them replaces
        // this coroutine.
        yield return null;

        yield return null;
        if (arg1 == null)
        {
            // With no screen, the loaded sprite is unloaded and hidden, and the id is reset to 0
            // so a later request for the same id loads again.
            if (_lastImgBackground != 0)
            {
                AssetManager.Instance.UnloadSprite(_lastImgBackground, _lastImgBackgroundRef);
                if (_ImgScreenCover != null)
                {
                    Utilities.SetActive(_ImgScreenCover.gameObject, false);
                }
                _lastImgBackground = 0;
            }
            yield break;
        }

        MasterSettingScreen res = Service<MasterSettingService>.Instance.SettingScreen;
        if (res == null)
        {
            // Without screen settings the current background is left unchanged.
            yield break;
        }

        // clear screen postfix, because of master data
        string key = arg1.ToString().Replace(PostfixViewModel, string.Empty);

        // get key
        long resId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground(key);
        // A zero id falls back to the default background; popups have no such fallback.
        if (resId == 0)
        {
            resId = Service<MasterSettingService>.Instance.SettingScreen.Default;
        }

        SetScreenBackground(_ImgScreenCover, resId);
    }

    public override void CurrentPopupChanged(Type arg1)
    {
        base.CurrentPopupChanged(arg1);
        // Runs at once with no frame delay; a null popup releases and hides the popup background.
        if (arg1 == null)
        {
            if (_lastPopupBackground != 0)
            {
                AssetManager.Instance.UnloadSprite(_lastPopupBackground, _lastPopupBackgroundRef);
                _lastPopupBackground = 0;
                if (_ImgPopupBg != null)
                {
                    Utilities.SetActive(_ImgPopupBg.gameObject, false);
                }
            }
            return;
        }

        MasterSettingScreen res = Service<MasterSettingService>.Instance.SettingScreen;
        if (res == null)
        { return; }
        string key = arg1.ToString().Replace(PostfixViewModel, string.Empty);
        long resId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground(key);
        // A zero id here reaches SetPopupBackground and hides the image.
        SetPopupBackground(_ImgPopupBg, resId);
    }

    public override void ScreenCoverChanged(bool arg1)
    {
        base.ScreenCoverChanged(arg1);
        // _previousScreenCover is updated before the image null check, so the state is recorded
        // even with no image assigned.
        if (arg1 == _previousScreenCover)
        {
            return;
        }

        _previousScreenCover = arg1;
        if (_ImgScreenCover == null)
        {
            return;
        }

        if (_tweenerScreenCover != null)
        {
            _tweenerScreenCover.Kill();
        }

        if (arg1)
        {
            ShowScreenCover(_RectScreenCover, true, PositionScreen);

            _ImgScreenCover.color = ColorInActive;
            // Starts transparent and fades to white over 0.7 s. SetUpdate(true) lets the tween run
            // regardless of Time.timeScale. Hiding moves the cover away at once, with no fade.
            _tweenerScreenCover = _ImgScreenCover.DOColor(ScreenColorActive, 0.7f).SetUpdate(true);
        }
        else
        {
            ShowScreenCover(_RectScreenCover, false, PositionScreen);
        }
    }

    public override void PopupCoverChanged(bool arg1)
    {
        base.PopupCoverChanged(arg1);
        if (arg1 == _previousPopupCover)
        {
            return;
        }

        _previousPopupCover = arg1;
        if (_ImgPopupCover == null)
        {
            return;
        }

        if (_tweenerPopupCover != null)
        {
            // Kill(false) stops the fade where it is without jumping to the end color.
            _tweenerPopupCover.Kill(false);
            _tweenerPopupCover = null;
        }

        if (arg1)
        {
            ShowCover(_RectPopupCover, true, OffsetMinPopup);

            _ImgPopupCover.color = ColorInActive;
            _tweenerPopupCover = _ImgPopupCover.DOColor(ColorActive, 0.5f).SetUpdate(true);
        }
        else
        {
            ShowCover(_RectPopupCover, false, OffsetMinPopup);
        }
    }

    /// <summary>
    /// Works like PopupCoverChanged and also uses OffsetMinPopup, but the color is not reset before
    /// the tween, so the fade starts from whatever color the image still has.
    /// </summary>
    public override void SystemCoverChanged(bool arg1)
    {
        base.SystemCoverChanged(arg1);
        if (arg1 == _previousSystemCover)
        {
            return;
        }
        _previousSystemCover = arg1;
        if (_ImgSystemCover == null)
        {
            return;
        }
        if (_tweenerSystemCover != null)
        {
            _tweenerSystemCover.Kill(false);
            _tweenerSystemCover = null;
        }
        if (arg1)
        {
            ShowCover(_RectSystemCover, true, OffsetMinPopup);
            _tweenerSystemCover = _ImgSystemCover.DOColor(ColorActive, 0.5f).SetUpdate(true);
        }
        else
        {
            ShowCover(_RectSystemCover, false, OffsetMinPopup);
        }
    }

    public override void SystemCoverIndexChanged(int arg1)
    {
        base.SystemCoverIndexChanged(arg1);
        // Unlike the popup cover, only the sibling index changes here, not a canvas sorting order.
        ViewBase.SetSiblingIndex(_TransSystemCover, arg1);
    }
    #endregion
    private Transform GetParent(LayerType type)
    {
        // Layer types not listed below fall back to the screen layer.
        Transform parent = _ScreenLayer;
        switch (type)
        {
            case LayerType.System:
                parent = _SystemLayer;
                break;
            case LayerType.Screen:
                parent = _ScreenLayer;
                break;
            case LayerType.Popup:
                parent = _PopupLayer;
                break;
        }
        return parent;
    }

    /// <summary>
    /// Only fully stretched rects (anchors (0,0) to (1,1)) get zero offsets so they fill the
    /// parent; others are left as they are. With checkCanvas it also adds a CanvasRenderer if none
    /// exists. Every path returns the view's transform.
    /// </summary>
    private Transform MakeupView(ViewBase viewBase, bool checkCanvas)
    {
        RectTransform rectTransform = viewBase.GetComponent<RectTransform>();

        if (rectTransform == null)
        {
            return viewBase.transform;
        }

        if (rectTransform.anchorMin != Vector2.zero || rectTransform.anchorMax != Vector2.one)
        {
            return viewBase.transform;
        }

        rectTransform.offsetMin = Vector3.zero;
        rectTransform.offsetMax = Vector3.zero;

        if (!checkCanvas)
        {
            return viewBase.transform;
        }

        GameObject go = viewBase.gameObject;
        if (go == null)
        {
            return viewBase.transform;
        }

        CanvasRenderer cr = go.GetComponent<CanvasRenderer>();
        if (cr == null)
        {
            go.AddComponent<CanvasRenderer>();
        }

        return viewBase.transform;
    }
    #region Layer Task Processing
    public override void TasksOnAdd(LayerCommand arg1)
    {
        base.TasksOnAdd(arg1);
        // Appends the command to the queue, then tries to start it if nothing else is running.
        LayerManager.DynamicTasks.AddLast(arg1);
        CheckProcessTask();
    }

    private void CheckProcessTask()
    {
        if (LayerManager == null)
        {
            return;
        }

        // LayerManager decides whether a task may start. If none can, TaskDone is set to true for
        // the home service.
        if (LayerManager.CanProcessDynamicTask())
        {
            Service<HomeService>.Instance.TaskDone = false;
            LayerCommand arg0 = LayerManager.DynamicTasks.Dequeue();
            _currentCommand = arg0;
            LayerCommand pop = arg0;
            LayerManager.HasDynamicRunning = true;
            // The first attempt gets TimeOutLayerProcess + 2 seconds, e.g. 12 s when the setting
            // is 10. On success ProcessTaskDone runs, which calls this method again and so chains
            // through the queue.
            _disposeProcessTask = Observable.Timeout(Observable.FromCoroutine(() => ProcessTask(arg0), false),
                    TimeSpan.FromSeconds(LayerManager.TimeOutLayerProcess + 2)).
                 Subscribe(_ =>
                 {
                     ProcessTaskDone(arg0);
                 }, e =>
                 {
                     // On a high load, this will be called but coroutine is actually be called later
                     if (this != null)
                     {
                         // StopAllCoroutines stops every coroutine on this view, including a
                         // pending background load, before the same command is retried once.
                         StopAllCoroutines();
                         if (_disposeProcessTask != null)
                         {
                             _disposeProcessTask.Dispose();
                         }

                         // The retry gets only TimeOutLayerProcess seconds; a second timeout
                         // abandons the command through DisposeCurrentTask.
                         _disposeProcessTask = Observable.Timeout(Observable.FromCoroutine(() => ProcessTask(pop), false),
                            TimeSpan.FromSeconds(LayerManager.TimeOutLayerProcess)).
                         Subscribe(__ =>
                         {
                             ProcessTaskDone(pop);
                         }, ex =>
                         {
                             StopAllCoroutines();
                             if (_disposeProcessTask != null)
                             {
                             	_disposeProcessTask.Dispose();
                             }
                             DisposeCurrentTask("ProcessTask");
                         });
                     }
                     return;
                 });
        }
        else
        {
            Service<HomeService>.Instance.TaskDone = true;
        }
    }

    /// <summary>
    /// Dispatches on the command's runtime type and handles unknown commands by waiting one frame.
    /// </summary>
    private IEnumerator ProcessTask(LayerCommand arg1)
    {
        if (arg1 is OpenLayerCommand)
        {
            yield return StartCoroutine(ProcessOpenLayer((OpenLayerCommand)arg1));
        }
        else if (arg1 is CloseLayerCommand)
        {
            yield return StartCoroutine(ProcessCloseLayer((CloseLayerCommand)arg1));
        }
        else if (arg1 is UnloadAllLayerCommand)
        {
            // Resets the screen background id so the next screen loads its sprite again, even if
            // it has the same id.
            _lastImgBackground = 0;
            LayerManager.CleanUp();
            Cheater.AddLogDebug("ProcessTask  UnloadAllLayer");
        }
        else if (arg1 is LoadHomeLayerCommand)
        {
            LayerManager.HomeManager.ExecuteLoadHome();
        }
        else if (arg1 is UnloadHomeLayerCommand)
        {
            // Unloading home clears badge events, asset caches, home content, unused uFrame
            // instances and the object pool, in that order.
            Service<BadgeNumService>.Instance.CleanEvent();
            AssetLoaderManager.Instance.DestroyCacheAllStronger();
            LayerManager.HomeManager.ExecuteUnLoadHome();
            uFrameKernel.Instance.ClearUnUsedInstances();
            ResourceManager.Instance.ClearObjectPool();
            Cheater.AddLogDebug("ProcessTask  UnloadHome");
        }
        else if (arg1 is LoadBattleLayerCommand)
        {
            uFrameKernel.Instance.Publish(new LoadSceneCommand() { SceneName = typeof(BattleScene).Name });
            Cheater.AddLogDebug("ProcessTask  LOAD BATTLE DONE");
        }
        else if (arg1 is UnloadBattleLayerCommand)
        {
            uFrameKernel.Instance.Publish(new UnloadSceneCommand() { SceneName = typeof(BattleScene).Name});
            // After unloading battle, the status bar is reset and shown only if no scheduled task
            // is waiting.
            if (!LayerManager.HasScheduleTask())
            {
                Service<StatusBarService>.Instance.CurrentType = null;
                if (LayerManager.WidgetManager != null && LayerManager.WidgetManager.StatusBar != null)
                {
                    LayerManager.WidgetManager.StatusBar.Visible = true;
                }
            }
        }
		else if (arg1 is CloseAllLayerCommand)
        {
            yield return StartCoroutine(LayerManager.CloseAllLayer());
		}
        // The one-frame wait means completion is reported no earlier than the next frame.
        yield return null;
    }

    /// <summary>
    /// Acts only if the current command is still in Tasks. An open command also clears
    /// InProgressScreen. The command is removed, the next task is started before the exception is
    /// logged, and showLog adds a retry popup with the error text.
    /// </summary>
    public void DisposeCurrentTask(string message, bool showLog = false)
    {
        if (_currentCommand != null && LayerManager.Tasks.Contains(_currentCommand))
        {
            string currentTaskName = _currentCommand.GetType().ToString();
            string errors = "System Error! : " + currentTaskName + "\n . " + message;
            if (_currentCommand is OpenLayerCommand)
            {
                LayerManager.InProgressScreen = false;
            }
            LayerManager.Tasks.Remove(_currentCommand);
            LayerManager.HasDynamicRunning = false;
            _currentCommand = null;
            CheckProcessTask();
            Debug.LogException(new Exception(errors));
            if (showLog)
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                {
                    Content = errors
                });
            }
        }
    }

    private void ProcessTaskDone(LayerCommand arg1)
    {
        // Removing the command and clearing the running flag before CheckProcessTask lets the next
        // queued command start.
        LayerManager.Tasks.Remove(arg1);
        LayerManager.HasDynamicRunning = false;
        _currentCommand = null;
        CheckProcessTask();
    }

    private IEnumerator ProcessOpenLayer(OpenLayerCommand cmd)
    {
        // The creation callback runs first, with the content model, before any view exists.
        if (cmd.OnCreatedViewModel != null)
        {
            cmd.OnCreatedViewModel(cmd.ContentModel);
        }

        LayerViewModel layerModel = cmd.LayerModel;
        layerModel.LayerType = cmd.LayerType;

        if (layerModel.LayerView == null)
        {
            if (string.IsNullOrEmpty(layerModel.ContentViewName))
            {
                yield break;
            }
            // A new layer needs a content view name; the prefab depends on cmd.LayerType, while
            // the parent comes from layerModel.Type.
            string layerName = string.Format(LayerNameFormat, layerModel.ContentViewName);
            string layerPrefab = cmd.LayerType == LayerType.Screen ? LayerNormal : LayerPopup;

            Transform parent = GetParent(layerModel.Type);
            if (parent == null)
            {
                yield break;
            }

            layerModel.LayerView = parent.InstantiateViewWithName(layerModel, layerPrefab, layerName);
            if (layerModel.LayerView != null)
            {

                CanvasGroup canvasGroup = layerModel.LayerView.GetComponent<CanvasGroup>();

                // The new layer starts fully transparent.
                if (canvasGroup != null)
                    canvasGroup.alpha = 0f;

                // The wrapper is fitted without a CanvasRenderer check; the content view inside it
                // gets one added if missing.
                Transform layerTrans = MakeupView(layerModel.LayerView, false);

                layerModel.ContentView = layerTrans.InstantiateViewWithName(layerModel.ContentModel, layerModel.ContentViewName);

                MakeupView(layerModel.ContentView, true);
            }
            else
            {
                yield break;
            }
        }
        else
        {
            Transform parent = GetParent(layerModel.Type);
            if (parent == null)
            {
                yield break;
            }

            // An existing view is reparented only when its parent differs. Its local transform is
            // reset and it becomes the last sibling, so it draws above its siblings.
            if (layerModel.LayerView.transform.parent != parent)
            {
                layerModel.LayerView.transform.SetParent(parent);
                layerModel.LayerView.transform.localPosition = Vector3.zero;
                layerModel.LayerView.transform.localScale = Vector3.one;
                layerModel.LayerView.transform.localRotation = Quaternion.identity;

                RectTransform rect = layerModel.LayerView.GetComponent<RectTransform>();
                if (rect != null)
                {
                    rect.SetAsLastSibling();
                }
            }
        }

        yield return StartCoroutine(LayerManager.ClassifyOpenLayer(layerModel));
    }

    private IEnumerator ProcessCloseLayer(CloseLayerCommand cmd)
    {
        // A close-top command skips the name lookup below.
        if (cmd is CloseTopLayerCommand)
        {
            yield return StartCoroutine(LayerManager.CloseTopLayer(cmd));
            yield break;
        }
        // Needs a content type or name. A type alone is turned into a view name through the view
        // resolver.
        if (cmd.ContentType == null && cmd.ContentViewName == null)
        {
            yield break;
        }

        if (string.IsNullOrEmpty(cmd.ContentViewName))
        {
            cmd.ContentViewName = ViewService.ViewResolver.FindViewName(cmd.ContentType);
        }

        cmd.LayerModel = LayerManager.GetLayerModel(cmd.ContentViewName);

        // If no open layer matches the name, the command does nothing.
        if (cmd.LayerModel != null)
        {
            cmd.FillDataToModel();

            yield return StartCoroutine(LayerManager.ClassifyCloseLayer(cmd.LayerModel));
        }
    }
    #endregion

    public static LayerManagerView Instance
    {
        get
        {
            return _instance;
        }
    }

    protected override void Start()
    {
        base.Start();
        _instance = this;
    }

    public ViewBase CurrenrViewScreen
    {
        get
        {
            // Returns LayerManager's current screen view, but only once Start has set the
            // instance.
            if (_instance != null && LayerManager.CurrentViewScreen != null)
            {
                return LayerManager.CurrentViewScreen;
            }
            return null;
        }
    }

    public override void PreloadCommonScreenExecuted(PreloadCommonScreenCommand command)
    {
        base.PreloadCommonScreenExecuted(command);
        // Each enum value's name must be a loadable type name, because Type.GetType is called with
        // throwOnError true. Keys that are already registered are skipped, so repeating the
        // preload only adds the missing views.
        foreach (var screenType in Enum.GetValues(typeof(PreloadScreenEnum)))
        {
            if (!LayerManagerViewModel.CommonViews.ContainsKey((Enum)screenType))
            {
                Type vmType = Type.GetType(screenType.ToString(), true);
                string viewModelName = ViewService.ViewResolver.FindViewName(vmType);
                Enum keyType = (Enum)screenType;
                // The resolved view name is used both as the prefab and as the object name, with
                // command.Argument as the view model.
                ViewBase view = _ScreenLayer.InstantiateViewWithName(command.Argument, viewModelName, viewModelName);
                if (view != null)
                {
                    RectTransform viewTran = view.transform.GetComponent<RectTransform>();
                    viewTran.anchoredPosition = new Vector2(240, -30);
                    
                    LayerManagerViewModel.CommonViews.Add(keyType, view);
                    CanvasGroup cv = view.GetComponent<CanvasGroup>();
                    // Preloaded views are registered and positioned at (240,-30), then hidden
                    // through their canvas group rather than deactivated.
                    cv.SetActiveCanvasGroup(false);
                }
            }
        }
    }

    public override void OpenToolTipExecuted(OpenToolTipCommand command)
    {
        base.OpenToolTipExecuted(command);

        if(ToolTipTemplate != null)
        {
            // The tooltip is shown by alpha only; ToolTipText is used without a null check.
            ToolTipTemplate.GetComponent<CanvasGroup>().alpha = 1.0f;
            ToolTipTemplate.transform.position = command.Position;
            ToolTipText.text = command.Message;
        }
    }

    public override void CloseToolTipExecuted(CloseToolTipCommand command)
    {
        base.CloseToolTipExecuted(command);

        if (ToolTipTemplate != null)
        {
            // Hiding only zeroes the alpha; the position and text stay until the next open.
            ToolTipTemplate.GetComponent<CanvasGroup>().alpha = 0.0f;
        }
    }
}
