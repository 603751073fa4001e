/*
 * Loads the home screen's three child views (home page, menu bar and mail text) and later tears
 * them down. Each missing view is built by a coroutine wrapped in an observable, and
 * HomeManager.NumberLoading counts the loads still pending. LoadComponentDone runs as each
 * observable completes and fires the load-done command once the count falls back to zero.
 * Unloading destroys the views and clears both the local and HomeManager references, so the next
 * load rebuilds them. Bind keeps the canvas camera so the clear-flag toggle can switch it later.
 */
using System;
using System.Collections;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HomeManagerView : HomeManagerViewBase
{
    public Transform _TransHome;
    public Transform _TransBar;
    
    private Canvas _homeCanvas;
    
    private ViewBase _menuBarView;
    private ViewBase _homePageView;
    private ViewBase _mailTextView;

    private Camera _uiCamera;

    /// <summary>
    /// One subscription per child view, kept so a reload can drop the earlier one and OnDestroy can
    /// dispose all three.
    /// </summary>
    private IDisposable DisposableHome;
    private IDisposable DisposableMail;
    private IDisposable DisposableMenuBar;

    public override void Bind()
    {
        base.Bind();
        _homeCanvas = GetComponentInParent<Canvas>();
        if (_homeCanvas != null)
        {
            _uiCamera = _homeCanvas.worldCamera;
            if (_uiCamera != null)
                _uiCamera.backgroundColor = Color.black;
        }
        
        Singleton<ConversationManager>.Instance.OnSetCanvasParent(transform);
    }
    
    public override void LoadHomeEndExecuted(LoadHomeEndCommand command)
    {
        base.LoadHomeEndExecuted(command);
        // The counter restarts at zero on every load, then each missing view adds one. If only the
        // mail text is missing, the count becomes 1, and its completion brings it back to 0 and
        // runs ExecuteLoadHomeDone. If all three views already exist, the count stays 0 and
        // load-done is not executed here.
        HomeManager.NumberLoading = 0;

        if (_homePageView == null)
        {
            HomeManager.NumberLoading++;
            // Any earlier subscription for this slot is disposed before a new one replaces it.
            DisposableHome?.Dispose();
            DisposableHome = Observable.FromCoroutine(() => InitView(HomeManager.HomePage, _TransHome))
                .Subscribe(i => { }, LoadComponentDone);
        }

        if (_menuBarView == null)
        {
            HomeManager.NumberLoading++;
            DisposableMenuBar?.Dispose();
            DisposableMenuBar = Observable.FromCoroutine(() => InitView(HomeManager.MenuBar, _TransBar))
                .Subscribe(i => { }, LoadComponentDone);
        }

        if (_mailTextView == null)
        {
            HomeManager.NumberLoading++;
            DisposableMail?.Dispose();
            // The mail text is parented under the bar transform, the same parent as the menu bar.
            DisposableMail = Observable.FromCoroutine(() => InitView(HomeManager.MailText, _TransBar))
                .Subscribe(i => { }, LoadComponentDone);
        }
    }

    private void LoadComponentDone()
    {
        // This runs as the onCompleted callback of each load observable, after its coroutine has
        // finished.
        HomeManager.NumberLoading--;
        if (HomeManager.NumberLoading == 0)
        {
            ExecuteLoadHomeDone();
        }
    }

    IEnumerator InitView(ViewModel viewModel, Transform parent)
    {
        var view = InstantiateView(viewModel);
        var trans = view.transform;
        var rectTrans = view.GetComponent<RectTransform>();
        trans.SetParent(parent);
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
        // Sibling index 0 puts the new view first under its parent, and the zero offsets below
        // stretch its RectTransform to fill that parent.
        trans.SetSiblingIndex(0);
        rectTrans.offsetMin = Vector2.zero;
        rectTrans.offsetMax = Vector2.zero;
        // The view model's type decides which field stores the view; the field is what
        // LoadHomeEndExecuted checks to skip that view next time.
        if (viewModel is MenuBarViewModel)
        {
            _menuBarView = view;
        }
        else if (viewModel is MailTextViewModel)
        {
            _mailTextView = view;
        }
        else if (viewModel is HomePageViewModel)
        {
            _homePageView = view;
        }
        
        // The one-frame yield means completion, and so LoadComponentDone, arrives on a later frame
        // than the instantiation.
        yield return null;
    }

    public override void UnLoadHomeExecuted(UnLoadHomeCommand command)
    {
        base.UnLoadHomeExecuted(command);
        if (_menuBarView != null && _menuBarView.gameObject != null)
        {
            Destroy(_menuBarView.gameObject);
            _menuBarView = null;
            // The HomeManager references are nulled along with the fields, so a later LoadHomeEnd
            // recreates all three views.
            HomeManager.MenuBar = null;
        }
        
        if (_mailTextView != null && _mailTextView.gameObject != null)
        {
            Destroy(_mailTextView.gameObject);
            _mailTextView = null;
            HomeManager.MailText = null;
        }
        
        if (_homePageView != null && _homePageView.gameObject != null)
        {
            Destroy(_homePageView.gameObject);
            _homePageView = null;
            HomeManager.HomePage = null;
        }
        Cheater.AddLogDebug("UnLoadHomeExecuted");
        // The unload-done command runs whether or not any view was destroyed.
        HomeManager.ExecuteUnloadHomeDone();
    }
    
    public override void ToggleColorCameraExecuted(ToggleColorCameraCommand command)
    {
        base.ToggleColorCameraExecuted(command);
        if (_uiCamera != null)
            _uiCamera.clearFlags = command.Argument ? CameraClearFlags.SolidColor : CameraClearFlags.Depth;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Disposing the subscriptions stops pending loads from calling back into a destroyed view.
        HomeManager?.DisposableHome?.Dispose();
        DisposableHome?.Dispose();
        DisposableMail?.Dispose();
        DisposableMenuBar?.Dispose();
    }
}
