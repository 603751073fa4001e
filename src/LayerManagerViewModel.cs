/*
 * Manages the game's UI layers (screens, popups and system overlays) through two shared
 * collections. _layerMap caches every created layer by content view name, with the most recently
 * used screen moved to the end. _layerStack holds the layers currently open, in opening order.
 * Opening goes ClassifyOpenLayer → HideAllLayerByMap/CloseAllLayerByStack → OpenLayer →
 * PushLayerToStack. Closing goes CloseTopLayer → ClassifyCloseLayer → CloseLayer →
 * RemoveLayerFromStack, then reopens the new top. The coroutines are chained with
 * Observable.FromCoroutine and wait by polling an isDone flag each frame, and
 * PushLayerToStack/RemoveLayerFromStack keep the cover and current-screen properties in step with
 * the stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class LayerManagerViewModel : LayerManagerViewModelBase {
    /// <summary>
    /// Length in seconds of unscaled time for OpenLayer's fade-in; CloseLayer fades out over its
    /// own 0.1 seconds.
    /// </summary>
    private const float TRANSITION_DURATION = 0.2f;
    /// <summary>
    /// RemoveModelAtLast evicts the oldest screen entries from _layerMap once more than this many
    /// are cached; popups and system layers are not counted.
    /// </summary>
    private const int   SCREEN_HISTORY_BUFFER = 7; // history buffer for ScreenType (system layer is not include)

    public readonly int                         TimeOutLayerProcess = 5;
    /// <summary>
    /// Queues of pending layer commands; CanProcessSequenceTask and CanProcessDynamicTask pair each
    /// queue with its running flag so only one task of each kind runs at a time.
    /// </summary>
    public readonly Pipe<SequenceTaskCommand>   SequenceTasks       = new Pipe<SequenceTaskCommand>();
    public readonly Pipe<LayerCommand>          DynamicTasks        = new Pipe<LayerCommand>();
    private readonly Pipe<LayerCommand>         _scheduleTasks      = new Pipe<LayerCommand>();
    /// <summary>
    /// Layers currently open, walked from First through Next; reopened layers are moved to the end
    /// by PushLayerToStack instead of being added twice.
    /// </summary>
    private readonly Pipe<LayerViewModel>       _layerStack         = new Pipe<LayerViewModel>();
    /// <summary>
    /// A list rather than a dictionary so that order carries meaning: BringModelToTop moves entries
    /// to the end, so index 0 is the least recently used. Lookups by name are linear scans.
    /// </summary>
    private readonly List<KeyValuePair<string, LayerViewModel>> _layerMap = 
                                                                        new List<KeyValuePair<string, LayerViewModel>>();

    public IDisposable          ClickDisposer;
    public bool                 HasSequenceRunning;
    public bool                 HasDynamicRunning;
    public bool                 InProgressScreen;

    private ViewBase            _currentViewScreen;

    [Inject("HomeManager")]
    public HomeManagerViewModel HomeManager { get; set; }    

    [Inject("WidgetManager")]
    public WidgetManagerViewModel WidgetManager { get; set; }

    public int NumberLoading { get; set; }

    public ViewBase CurrentViewScreen { get { return _currentViewScreen; } }

    private bool _isBoxSorted;

    public LayerManagerViewModel(string id) : base(id)
    {
    }

    /// <summary>
    /// True only when no sequence task is marked running and at least one is queued;
    /// HasSequenceRunning is not set here.
    /// </summary>
    public bool CanProcessSequenceTask()
    {
        return !HasSequenceRunning && SequenceTasks.Count > 0;
    }

    public bool HasSequenceTasks()
    {
        return SequenceTasks.Count > 0;
    }

    public bool CanProcessDynamicTask()
    {
        return !HasDynamicRunning && DynamicTasks.Count > 0;
    }

    /// <summary>
    /// Static, so these caches are shared by every instance and survive CleanUp; only
    /// ClearCachePreloadedViewModels empties them.
    /// </summary>
    public static Dictionary<Enum, ViewModel> CommonViewModels = new Dictionary<Enum, ViewModel>();
    public static Dictionary<Enum, ViewBase> CommonViews = new Dictionary<Enum, ViewBase>();

    /// <summary>
    /// Returns null while the cache is empty; once it holds entries, asking for a type that is
    /// absent throws KeyNotFoundException from the dictionary indexer.
    /// </summary>
    public static ViewModel GetCommonViewModel(PreloadScreenEnum type)
    {
        if (CommonViewModels == null || CommonViewModels.Count == 0)
        {
            return null;
        }
        return CommonViewModels[type];
    }

    public static ViewBase GetCommonView(PreloadScreenEnum type)
    {
        if (CommonViews == null || CommonViews.Count == 0)
        {
            return null;
        }
        return CommonViews[type];
    }

    /// <summary>
    /// Publishes PreloadCommonCommand, then starts a hero load on the cached hero box view. The
    /// first completion after this call triggers one refresh, because _isBoxSorted is reset here
    /// and set on that first notification, so later completions do nothing until the next reload.
    /// </summary>
    public void ReloadAtHome()
    {
        _isBoxSorted = false;
        
        // re-create common screen while exist
        uFrameKernel.Instance.Publish(new PreloadCommonCommand());

        // execute reload
        var herobox = GetCommonView(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxView;
        if (herobox != null)
        {
            IDisposable watcher = null;
            herobox.HeroBox.ExecuteOnLoadHero();
            watcher = herobox.HeroBox.OnLoadHeroComplete.Subscribe(command =>
            {
                if (!_isBoxSorted)
                {
                    _isBoxSorted = true;
                    if (herobox != null)
                    {
                        herobox.HeroBox.ExecuteOnRefreshHero();
                    }
                }
            });
        }
    }

    /// <summary>
    /// Destroys the game object of every cached common view, then empties both caches; the view
    /// models are only dropped from the dictionary.
    /// </summary>
    public void ClearCachePreloadedViewModels()
    {
        // destroy views
        foreach (var kv in CommonViews)
        {
            var baseView = kv.Value;
            GameUtil.DestroyObj(baseView.gameObject);
        }
        CommonViews.Clear();

        // dispose viewmodels
        foreach (var kv in CommonViewModels)
        {
            var vm = kv.Value;
            vm = null;
        }
        CommonViewModels.Clear();
    }

    /// <summary>
    /// Linear scan comparing names exactly; returns null when no entry matches.
    /// </summary>
    public LayerViewModel GetLayerModel(string contentViewName)
    {
        for (int i = 0, count = _layerMap.Count; i < count; i++)
        {
            var kv = _layerMap[i];
            if (kv.Key.Equals(contentViewName))
            {
                return kv.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// When nothing matches, returns a pair with an empty key and null value; BringModelToTop
    /// treats an empty key as "not found".
    /// </summary>
    public KeyValuePair<string, LayerViewModel> GetPairLayerModel(string contentViewName)
    {
        for (int i = 0, count = _layerMap.Count; i < count; i++)
        {
            var layerModel = _layerMap[i];
            if (layerModel.Key.Equals(contentViewName))
            {
                return layerModel;
            }
        }

        return new KeyValuePair<string, LayerViewModel>(string.Empty, null);
    }

    /// <summary>
    /// Only screens are reordered, and only when the map holds more than one entry. Removing and
    /// re-adding moves the pair to the end: with [A, B, C], bringing A gives [B, C, A].
    /// </summary>
    public void BringModelToTop(LayerViewModel layer, string contentViewName)
    {
        if (_layerMap.Count > 1 && layer.Type == LayerType.Screen)
        {
            // bring layer to top
            KeyValuePair<string, LayerViewModel> pair = GetPairLayerModel(contentViewName);
            if (!string.IsNullOrEmpty(pair.Key))
            {
                _layerMap.Remove(pair);
                _layerMap.Add(pair);
            }
        }
    }

    /// <summary>
    /// Works on a snapshot of the screen layers in map order, so index 0 is the oldest. With 9
    /// cached screens, the loop calls CleanUpLayer on the two oldest, which removes them from both
    /// the map and the stack and destroys their views.
    /// </summary>
    public void RemoveModelAtLast(LayerViewModel layerModel)
    {
        if (layerModel.Type == LayerType.Screen)
        {
            // remove layer at last
            List<LayerViewModel> screenLayers = _layerMap.Where(x => x.Value.Type == LayerType.Screen)
                                                         .Select(x => x.Value)
                                                         .ToList();
            while (screenLayers.Count > SCREEN_HISTORY_BUFFER)
            {
                var pair = screenLayers[0];
                screenLayers.Remove(pair);
                CleanUpLayer(pair);
            }
        }
    }

    /// <summary>
    /// An existing name keeps its stored model and only moves to the end, so the layerModel
    /// argument is then used just to decide on trimming. A new name is appended, and the map is
    /// then trimmed to the screen history limit.
    /// </summary>
    public void PutLayerModel(string contentViewName, LayerViewModel layerModel)
    {
        var layer = GetLayerModel(contentViewName);
        if (layer != null)
        {
            BringModelToTop(layer, contentViewName);
        }
        else
        {
            // add new layer to duty
            KeyValuePair<string, LayerViewModel> pair = new KeyValuePair<string, LayerViewModel>(contentViewName, layerModel);
            _layerMap.Add(pair);
        }

        // remove layer at last
        RemoveModelAtLast(layerModel);
    }

    /// <summary>
    /// A null name or an unknown layer leaves everything unchanged; only AllowBack is copied.
    /// </summary>
    public void UpdateScreenValue(UpdateScreenCommand command)
    {
        if(command.ContentViewName == null){
            return;
        }

        LayerViewModel layerModel = GetLayerModel(command.ContentViewName);
        if(layerModel != null){
            layerModel.AllowBack = command.AllowBack;
        }
    }

    /// <summary>
    /// The cover index comes from CountLayer, which counts _layerMap entries of this type, hidden
    /// ones included, not stack entries. For example, with 2 popups cached, PopupCoverIndex becomes
    /// 2 and the layer's Index becomes 3.
    /// </summary>
    public void PushLayerToStack(LayerViewModel layerModel)
    {
        // clean repeat layer
        _layerStack.BringToLast(layerModel);
        int number = CountLayer(layerModel.Type);

        // assign values on specific layer type
        switch (layerModel.Type)
        {
            case LayerType.Screen:
                // The title is set only when the screen type changes, so reopening the same screen
                // keeps any custom title.
                if (CurrentScreen != layerModel.ContentType)
                {
                    WidgetManager.SetCustomTitle(layerModel.Title);
                }

                CurrentScreen = layerModel.ContentType;
                if (layerModel.ContentView != null)
                {
                    _currentViewScreen = layerModel.ContentView;
                }
                else
                {
                    _currentViewScreen = null;
                }

                MappingScreen(layerModel);
                ScreenCover = layerModel.Background;
                // Opening a screen drops the popup state, matching ClassifyOpenLayer closing all
                // popups for a new screen.
                CurrentPopup = null;
                PopupCover = false;
                break;

            case LayerType.Popup:
                CurrentPopup = layerModel.ContentType;
                PopupCover = layerModel.Background;
                PopupCoverIndex = number;
                break;

            case LayerType.System:
                SystemCover = layerModel.Background;
                SystemCoverIndex = number;
                break;
        }

        // deferred index on peek
        layerModel.Index = number + 1;
    }

    /// <summary>
    /// Strips "ViewModel" from the view name before comparing, so "GachaResultViewModel" becomes
    /// "GachaResult" and maps to GACHA. A null layer sets NONE, while an empty name leaves the
    /// value unchanged.
    /// </summary>
    private void MappingScreen(LayerViewModel layerViewModel)
    {
        if (layerViewModel == null)
        {
            Service<HomeService>.Instance.CurrentScreen = FeatureDefine.NONE;
            return;
        }

        string screenName = layerViewModel.ContentViewName;
        if(string.IsNullOrEmpty(screenName)){
            return;
        }

        string name = screenName.Replace("ViewModel", string.Empty);
        if(name == FeatureMapping.Gacha.ToString() || name == FeatureMapping.GachaResult.ToString())
        {
            Service<HomeService>.Instance.CurrentScreen = FeatureDefine.GACHA;
        }
        else if(name == FeatureMapping.ShopMenu.ToString())
        {
            Service<HomeService>.Instance.CurrentScreen = FeatureDefine.SHOP;
        }
        else if(Service<HomeService>.Instance.CurrentScreen != FeatureDefine.BATTLE)
        {
            Service<HomeService>.Instance.CurrentScreen = FeatureDefine.NONE;
        }
    }

    /// <summary>
    /// The screen, popup and system state is reset only when no layer of that type remains on the
    /// stack. The count is taken from _layerMap, so removing from the stack does not change it.
    /// </summary>
    public void RemoveLayerFromStack(LayerViewModel layerModel)
    {
        int number = CountLayer(layerModel.Type);

        // remove layer from stack
        _layerStack.Remove(layerModel);

        // reset values on layer type
        switch (layerModel.Type)
        {
            case LayerType.Screen:
                if (!ExistLayerInStack(layerModel.Type))
                {
                    HomeManager.LocationType = global::LocationType.Home;
                    CurrentScreen = null;
                    _currentViewScreen = null;
                    ScreenCover = false;
                    Service<HomeService>.Instance.CurrentScreen = FeatureDefine.NONE;
                }
                break;

            case LayerType.Popup:
                if (!ExistLayerInStack(layerModel.Type))
                {
                    CurrentPopup = null;
                    PopupCover = false;
                }
                break;

            case LayerType.System:
                if (!ExistLayerInStack(layerModel.Type))
                {
                    SystemCover = false;
                }
                break;
        }

        // deferred index on pop
        if (layerModel.Type != LayerType.Screen)
        {
            layerModel.Index = number - 1;
        }
    }

    /// <summary>
    /// Linear scan over the open layers, returning on the first layer of the given type.
    /// </summary>
    public bool ExistLayerInStack(LayerType layerType)
    {
        if (_layerStack.IsEmpty())
        {
            return false;
        }

        for (var node = _layerStack.First; node != null; node = node.Next)
        {
            var layerModel = node.Value;
            if (layerModel.Type == layerType)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stores next before removing the current node so that the walk continues after unlinking it.
    /// Each matching layer is removed from the stack first, and its CloseLayer is then started
    /// without being awaited, so this coroutine finishes in one step while the fades are still
    /// running.
    /// </summary>
    public IEnumerator CloseAllLayerByStack(LayerType layerType, LayerViewModel except = null)
    {
        if (_layerStack.IsEmpty())
        {
            yield break;
        }

        for (var node = _layerStack.First; node != null; )
        {
            var next = node.Next;
            LayerViewModel layerModel = node.Value;
            if (layerModel.Type == layerType && layerModel != except)
            {
                _layerStack.Remove(node);
                Observable.FromCoroutine(() => CloseLayer(layerModel))
                            .Subscribe(_ => { });
            }
            node = next;
        }
    }

    /// <summary>
    /// Walks the map rather than the stack, so cached layers that are no longer open are hidden too
    /// if they are still visible. With executeHide false, only Index is reset and the layers stay
    /// shown; the stack is never touched here.
    /// </summary>
    public void HideAllLayerByMap(LayerType layerType, LayerViewModel except, bool keepPrevious, bool executeHide = true)
    {
        // closeLayer according to its layerType, without layerModel
        foreach (var kv in _layerMap)
        {
            LayerViewModel layerModel = kv.Value;
            if (layerModel.Type == layerType && layerModel.Visible && layerModel != except)
            {
                // peek position
                layerModel.Index = 0;

                if (executeHide)
                {
                    // special layer type
                    if (layerModel.ContentView != null)
                    {
                        layerModel.ContentView.BeforeClose();
                    }

                    // hide layer
                    layerModel.ExecuteHideLayer(layerModel.IgnoreKeepPrevious || keepPrevious);

                    // special layer type
                    if (layerModel.ContentView != null)
                    {
                        layerModel.ContentView.AfterClose();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Screens hide every other visible screen, passing the negation of KeepPrevious, and start
    /// closing all popups without waiting for them. A popup with KeepPrevious leaves the other
    /// popups shown, because executeHide is false. A system layer with HideOthers hides the popups.
    /// After that, OpenLayer runs and is polled to completion.
    /// </summary>
    public IEnumerator ClassifyOpenLayer(LayerViewModel layerModel)
    {
        var isDone = false;
       
        switch (layerModel.Type)
        {
            case LayerType.Screen:
                HideAllLayerByMap(LayerType.Screen, layerModel, !layerModel.KeepPrevious, true);
                Observable.FromCoroutine(() => CloseAllLayerByStack(LayerType.Popup))
                          .Subscribe(_ => {});
                break;

            case LayerType.Popup:
                HideAllLayerByMap(LayerType.Popup, layerModel, layerModel.KeepPrevious, !layerModel.KeepPrevious);
                break;

            case LayerType.System:
                if (layerModel.HideOthers)
                {
                    HideAllLayerByMap(LayerType.Popup, layerModel, true);
                }
                break;
        }

        Observable.FromCoroutine(() => OpenLayer(layerModel))
                  .Subscribe(_ => 
                  {
                        isDone = true;
                  },
                  e => 
                  {
                        if(LayerManagerView.Instance != null)
                        {
                            LayerManagerView.Instance.DisposeCurrentTask("OpenLayer:" + e);
                        }
                        
                        isDone = true;
                  });

        while (!isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// The layer is always pushed onto the stack first, even when nothing is shown yet. On a hidden
    /// layer, the first call only sets ScheduleVisible and returns; the layer is actually shown on
    /// a later call, when ScheduleVisible is already true.
    /// </summary>
    public IEnumerator OpenLayer(LayerViewModel layerModel, bool isOpenByStack = false)
    {
        GoogleAnalyticHelper.Instance.OpenLayerHandler(layerModel);
        PushLayerToStack(layerModel);

        // the layer is not already displayed
        if (!layerModel.Visible)
        {
            if (!layerModel.ScheduleVisible)
            {
                // deferred display by next frame
                layerModel.ScheduleVisible = true;
            }
            else
            {
                // Without a layer view, the call stops before any state such as InProgressScreen
                // is changed.
                if (layerModel.LayerView == null)
                {
                    yield break;
                }

                // system command
                if (layerModel.Type == LayerType.Screen)
                {
                    InProgressScreen = true;
                }

                // prepare values before open layer (for manipulation before)
                CanvasGroup canvasGroup = layerModel.LayerView.GetComponent<CanvasGroup>();
                if (canvasGroup != null)
                {
                    // Alpha is set before ExecuteShowLayer so a fading layer starts invisible
                    // instead of appearing at full opacity for a frame.
                    canvasGroup.alpha = layerModel.IgnoreTransition ? 1 : 0;
                }
                layerModel.ExecuteShowLayer();

                if (layerModel.BeforeShow != null)
                {
                    layerModel.BeforeShow(layerModel.ContentModel);
                }

                // viewmodel completed before show
                if (layerModel.ContentView != null)
                {
                    layerModel.ContentView.BeforeShow();
                }
                layerModel.ContentModel.Visible = true;

                // open with other layer mode
                yield return null;
                yield return null;

                // open with transition mode
                if (!layerModel.IgnoreTransition)
                {
                    if (canvasGroup != null)
                    {
                        canvasGroup.alpha = 0;
                        float timeCount = 0f;
                        // Alpha follows elapsed time divided by duration, so 0.05 s gives 0.25.
                        // Unscaled time keeps the fade running when Time.timeScale is 0, and alpha
                        // is forced to 1 afterwards because the loop stops just short of it.
                        while (timeCount < TRANSITION_DURATION)
                        {
                            if (canvasGroup != null)
                            {
                                canvasGroup.alpha = Mathf.Lerp(0, 1, timeCount / TRANSITION_DURATION);
                            }
                            timeCount += Time.unscaledDeltaTime;
                            yield return null;
                        }

                        if (canvasGroup != null)
                        {
                            canvasGroup.alpha = 1;
                        }
                    }
                    else
                    {
                        // Without a CanvasGroup, the same duration is still waited so the timing
                        // matches the faded case.
                        yield return new WaitForSecondsRealtime(TRANSITION_DURATION);
                    }
                }
                else if (canvasGroup != null)
                {
                    canvasGroup.alpha = 1;
                }

                yield return null;
                if (layerModel == null)
                {
                    yield break;
                }

                // viewmodel completed after show
                if (layerModel.AfterShow != null)
                {
                    layerModel.AfterShow(layerModel.ContentModel);
                }

                // viewmodel completed after show
                if (layerModel.ContentView != null)
                {
                    layerModel.ContentView.AfterShow();
                }

                if (layerModel.Type == LayerType.Screen)
                {
                    InProgressScreen = false;
                }
            }
        }
        else if (!isOpenByStack)
        {
            if (layerModel.ContentModel is RetryPopupSystemViewModel)
            {
                if (layerModel.BeforeShow != null)
                {
                    layerModel.BeforeShow(layerModel.ContentModel);
                }

                if (layerModel.AfterShow != null)
                {
                    layerModel.AfterShow(layerModel.ContentModel);
                }
            }
        }
    }



    /// <summary>
    /// Does nothing when the stack is empty, when a waiting or loading popup is open, or when the
    /// top layer has AllowBack off. Otherwise it pops the top layer and closes it with the
    /// command's transition setting.
    /// </summary>
    public IEnumerator CloseTopLayer(CloseLayerCommand cmd)
    {
        var isDone = false;

        // dispose with no value in stack
        if (_layerStack.IsEmpty())
        {
            yield break;
        }

        if(HasWaitingOrLoadingPopup())
        {
            yield break;
        }

        // peek top layer
        LayerViewModel layerModel = _layerStack.Peek();
        if (layerModel == null)
        {
            yield break;
        }

        if (!layerModel.AllowBack)
        {
            yield break;
        }

        LayerViewModel topLayer = _layerStack.Pop();
        if (topLayer != null)
        {
            var lastIgnore = topLayer.IgnoreTransition;
            // The command's IgnoreTransition applies only to this close; the layer's own value is
            // restored once ClassifyCloseLayer completes.
            topLayer.IgnoreTransition = cmd.IgnoreTransition;
            
            Observable.FromCoroutine(() => ClassifyCloseLayer(topLayer))
                      .Subscribe(_ =>
            {
                if (topLayer != null)
                {
                    topLayer.IgnoreTransition = lastIgnore;
                }

                isDone = true;
            });
        }

        while (!isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Waits for the layer to close, then reopens whatever layer is now on top. It first moves that
    /// layer to the end of the map and passes isOpenByStack, so already visible layers do not rerun
    /// their retry callbacks.
    /// </summary>
    public IEnumerator ClassifyCloseLayer(LayerViewModel layerModel)
    {
        // close current layer
        var isDone = false;
        Observable.FromCoroutine(() => CloseLayer(layerModel))
                  .Subscribe(_ => 
                  {
                      isDone = true;
                  },
                  e => 
                  {
                      if(LayerManagerView.Instance != null)
                      {
                          LayerManagerView.Instance.DisposeCurrentTask("CloseLayer:" + e);
                      }

                      isDone = true; 
                  });

        while (!isDone)
        {
            yield return null;
        }

        // handle next layer if exists
        if (_layerStack.IsEmpty())
        {
            yield break;
        }
        isDone = false;

        LayerViewModel layer = _layerStack.Peek();
        if (layer == null)
        {
            yield break;
        }

        if (!string.IsNullOrEmpty(layer.ContentViewName))
        {
            BringModelToTop(layer, layer.ContentViewName);
        }

        Observable.FromCoroutine(() => OpenLayer(layer, true))
                  .Subscribe(_ => 
                  {
                      isDone = true;
                  },
                  e => 
                  {
                      isDone = true;
                      if (LayerManagerView.Instance != null)
                      {
                          LayerManagerView.Instance.DisposeCurrentTask("OpenLayer:" + e);
                      } 
                  });
        
        while (!isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Order of steps: the BeforeClose callback, the view's BeforeClose, a fade, ExecuteHideLayer,
    /// the AfterClose callbacks, removal from the stack, then optional destruction. Returning early
    /// when LayerView is gone skips the stack removal as well.
    /// </summary>
    private IEnumerator CloseLayer(LayerViewModel layerModel)
    {
        // null model in stack
        if (layerModel == null || layerModel.ContentModel == null)
        {
            yield break;
        }

        // viewmodel complate before close
        if (layerModel.BeforeClose != null)
        {
            layerModel.BeforeClose(layerModel.ContentModel);
        }

        // close with transition mode
        if (layerModel.ContentView != null)
        {
            // area of viewmodel change, before animation
            layerModel.ContentView.BeforeClose();

            // layer might be destroy by other command
            if (layerModel.LayerView == null)
            {
                yield break;
            }

            // fade in-out
            CanvasGroup canvasGroup = layerModel.LayerView.GetComponent<CanvasGroup>();
            if (canvasGroup != null)
            {
                // close with transition mode
                if (!layerModel.IgnoreTransition)
                {
                    canvasGroup.alpha = 1;
                    float timeCount = 0f;
                    // Closing fades in half the opening time; at 0.05 s the alpha is 0.5.
                    float duration = 0.1f;
                    while (timeCount < duration)
                    {
                        if (canvasGroup != null)
                        {
                            canvasGroup.alpha = Mathf.Lerp(1, 0, timeCount / duration);
                        }
                        timeCount += Time.unscaledDeltaTime;

                        yield return null;
                    }

                    if (canvasGroup != null)
                    {
                        canvasGroup.alpha = 0;
                    }

                    // creation of viewmodel has been destroyed (not out of logic)
                    if (layerModel == null)
                    {
                        yield break;
                    }
                    layerModel.ExecuteHideLayer(true);
                }
                // close with other layer mode
                else
                {
                    layerModel.ExecuteHideLayer(true);
                }
            }
            // close with other layer mode
            else
            {
                layerModel.ExecuteHideLayer(true);
            }
        }
        // close with other layer mode
        else
        {
            layerModel.ExecuteHideLayer(true);
        }
        
        // viewmodel completed after close
        if (layerModel.AfterClose != null)
        {
            // Unlike BeforeClose, which receives the content model, AfterClose receives the layer
            // model itself.
            layerModel.AfterClose(layerModel);
        }

        // viewmodel completed after close
        if (layerModel.ContentView != null)
        {
            layerModel.ContentView.AfterClose();
        }

        // remove after layer assets completed
        RemoveLayerFromStack(layerModel);

        // destroy after layer gameobject completed
        if (layerModel.DestroyWhenClose)
        {
            CleanUpLayer(layerModel);
        }
    }

    /// <summary>
    /// Marks the command as scheduled and appends it; DequeueScheduleTask takes commands back out
    /// of the same pipe.
    /// </summary>
    public void ScheduleTask(LayerCommand task)
    {
        task.Schedule = true;
        _scheduleTasks.AddLast(task);
    }

    public LayerCommand DequeueScheduleTask()
    {
        return _scheduleTasks.Dequeue();
    }

    public bool HasScheduleTask()
    {
        return !_scheduleTasks.IsEmpty();
    }

    /// <summary>
    /// Searches the map rather than the stack, so a cached but closed layer also matches; the first
    /// match's content model is returned through the out parameter.
    /// </summary>
    public bool HasPopupType(Type type1, out ViewModel type)
    {
        type = null;
        if (_layerMap.Count == 0)
        {
            return false;
        }

        for (var i = 0; i < _layerMap.Count; i++)
        {
            var pair = _layerMap[i];
            if (pair.Value != null && pair.Value.ContentType == type1)
            {
                type = pair.Value.ContentModel;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Despite its name, this matches a layer of any type on the stack whose content type equals
    /// the argument.
    /// </summary>
    public bool HasPopup(Type type1)
    {
        if (_layerStack.IsEmpty())
        {
            return false;
        }

        for (var node = _layerStack.First; node != null; node = node.Next)
        {
            var current = node;
            var layerModel = current.Value;
            if (layerModel.ContentType == type1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any queued dynamic command is a CloseTopLayerCommand.
    /// </summary>
    public bool HasCloseTopInQueue()
    {
        if (DynamicTasks.IsEmpty())
        {
            return false;
        }

        for (var node = DynamicTasks.First; node != null; node = node.Next)
        {
            var current = node;
            var cmd = current.Value;

            if (cmd is CloseTopLayerCommand)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True only when a loading popup is cached and its QueueNumber is positive; an idle cached
    /// loading popup returns false.
    /// </summary>
    public bool HasLoadingPopup()
    {
        ViewModel viewModel = null;
        if (HasPopupType(typeof(LoadingPopupSystemViewModel), out viewModel))
        {
            if (viewModel != null)
            {
                var loading = viewModel as LoadingPopupSystemViewModel;
                if (loading != null)
                {
                    return loading.QueueNumber > 0;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks open layers only; CloseTopLayer uses this to block the back action while a waiting or
    /// loading popup is on the stack.
    /// </summary>
    public bool HasWaitingOrLoadingPopup()
    {
        var waiting = typeof(WaitingPopupSystemViewModel);
        var loading = typeof(LoadingPopupSystemViewModel);
        if (_layerStack.IsEmpty())
        {
            return false;
        }

        for (var node = _layerStack.First; node != null; node = node.Next)
        {
            var current = node;
            var layerModel = current.Value;
            if(layerModel.ContentType == waiting || layerModel.ContentType == loading)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasSystemPopup()
    {
        if (_layerStack.IsEmpty())
        {
            return false;
        }

        for (var node = _layerStack.First; node != null; node = node.Next)
        {
            var current = node;
            var layerModel = current.Value;
            if (layerModel.Type == LayerType.System)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts cached layers in the map, hidden ones included; the cover indices and layer Index
    /// values are derived from this count.
    /// </summary>
    public int CountLayer(LayerType type)
    {
        return _layerMap.Select(item => item.Value)
                        .Count(viewModel => type.Equals(viewModel.Type));
    }


    /// <summary>
    /// Does nothing while any system layer is open. Otherwise each layer is closed in turn and
    /// awaited. next is read first because CloseLayer removes the current node from the stack.
    /// </summary>
    public IEnumerator CloseAllLayer()
    {
        // dispatch when system popup display
        if (HasSystemPopup())
        {
            yield break;
        }

        if (_layerStack.IsEmpty())
        {
            yield break;
        }

        for (var node = _layerStack.First; node != null; )
        {
            var next = node.Next;
            LayerViewModel layerModel = node.Value;
            var isDone = false;
            Observable.FromCoroutine(() => CloseLayer(layerModel))
                      .Subscribe(_ => 
                      {
                          isDone = true;

                      },
                      e => 
                      {
                          isDone = true;
                          if (LayerManagerView.Instance != null)
                          {
                              LayerManagerView.Instance.DisposeCurrentTask("CloseLayer:" + e);
                          }
                      });

            while (!isDone)
            {
                yield return null;
            }

            node = next;
        }

        // cleanup bool
        InProgressScreen = false;
    }

    /// <summary>
    /// Removes from the stack every screen whose type differs from CurrentScreen, leaving popups
    /// and system layers in place; map entries and views are untouched.
    /// </summary>
    public void ClearAllScreenHistory()
    {
        // dispatch with no value in stack
        if (_layerStack.IsEmpty())
        {
            return;
        }

        // dispatch with no current screen
        if (CurrentScreen == null)
        {
            return;
        }

        // remove all screen layer from stack except currentScreen
        for (var node = _layerStack.First; node != null; )
        {
            var next = node.Next;
            LayerViewModel layerModel = node.Value;

            if (layerModel.ContentType != CurrentScreen &&
                layerModel.Type == LayerType.Screen)
            {
                _layerStack.Remove(node);
            }

            node = next;
        }
    }

    /// <summary>
    /// Performs the same stack pruning as ClearAllScreenHistory; the command's fields are not read.
    /// </summary>
    public void ClearScreenHistory(ClearScreenHistoryCommand command)
    {
        // dispatch with no value in stack
        if (_layerStack.IsEmpty())
        {
            return;
        }

        // dispatch with no current screen
        if (CurrentScreen == null)
        {
            return;
        }

        // remove all screen layer from stack except currentScreen
        for (var node = _layerStack.First; node != null; )
        {
            var next = node.Next;
            LayerViewModel layerModel = node.Value;

            if (layerModel.ContentType != CurrentScreen &&
                layerModel.Type == LayerType.Screen)
            {
                _layerStack.Remove(node);
            }

            node = next;
        }
    }

    /// <summary>
    /// Iterates over a copy so that entries can be removed from _layerMap during the loop. System
    /// layers stay in both the map and the stack. Every other entry is dropped from the map, and
    /// its views are destroyed when a LayerView exists.
    /// </summary>
    public void CleanUp()
    {
        // create temp list
        List<KeyValuePair<string, LayerViewModel>> layerModelCaches =  _layerMap
                                                                        .ToList();
        var count = layerModelCaches.Count;
        for (var i = 0; i < count; i++)
        {
            var layerModel = layerModelCaches[i];
            var contentViewName = layerModel.Key;
            var viewModel = layerModel.Value;
            if (contentViewName == null || viewModel == null)
            {
                continue;
            }

            // keep system layer
            if (viewModel.Type == LayerType.System)
            {
                continue;
            }

            if (viewModel.LayerView != null && 
                (viewModel.ContentView == null || viewModel.ContentView.gameObject != null))
            {
                GameUtil.DestroyObj(viewModel.LayerView.gameObject);
                UnityEngine.Object.Destroy(viewModel.LayerView);

                viewModel.CleanUp();
            }

            _layerMap.Remove(layerModel);
        }


        // remove all screen layer from stack
        if (!_layerStack.IsEmpty())
        {
            for (var node = _layerStack.First; node != null;)
            {
                var next = node.Next;
                LayerViewModel layerModel = node.Value;

                if (layerModel.Type != LayerType.System)
                {
                    _layerStack.Remove(node);
                }

                node = next;
            }
        }


        // reset model values
        SequenceTasks.Clear();
        HasSequenceRunning = false;
        _currentViewScreen = null;
        CurrentScreen = null;
        CurrentPopup = null;
        PopupCover = false;
        ScreenCover = false;

        // for global scene
        Service<HomeService>.Instance.AtHome = false;
    }


    /// <summary>
    /// Removes the first map entry and the first stack entry with this layer's name, breaking right
    /// after each removal so that no enumeration continues over a modified collection. LayerView
    /// must be non-null, or the gameObject access throws NullReferenceException.
    /// </summary>
    public void CleanUpLayer(LayerViewModel viewModel)
    {
        string contentViewName = viewModel.ContentViewName;
        foreach (var pair in _layerMap)
        {
            if (pair.Key == contentViewName)
            {
                _layerMap.Remove(pair);
                break;
            }
        }

        foreach (var layerModel in _layerStack)
        {
            if (layerModel != null && layerModel.ContentViewName == contentViewName)
            {
                _layerStack.Remove(layerModel);
                break;
            }
        }

        if(viewModel.ContentView != null)
        {
            viewModel.ContentView.Dispose();
        }

        var go = viewModel.LayerView.gameObject;
        GameUtil.DestroyObj(go);
        viewModel.CleanUp();
    }
}
