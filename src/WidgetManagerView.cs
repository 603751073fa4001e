/*
 * Instantiates the status bar view under _TransBar and reports when widget loading is finished.
 * LoadWidgetExecuted counts pending loads in WidgetManager.NumberLoading and starts InitView as an
 * observable coroutine the first time. LoadComponentDone decrements the count and fires
 * LoadWidgetDone when it reaches zero. Once the view exists, later commands fire LoadWidgetDone
 * straight away.
 */
using System.Collections;
using UnityEngine;
using UniRx;

public class WidgetManagerView : WidgetManagerViewBase
{
    public Transform _TransBar = null;
    public Transform _TransChat = null;

    //-----------------------

    private uFrame.MVVM.Views.ViewBase _statusBarView = null;
    private bool _statusBarLoading = false;

    //--------------

    public override void StatusBarChanged(StatusBarViewModel arg1)
    {
    }

    /// <summary>
    /// ビューの読み込み処理として
    /// </summary>
    private IEnumerator InitView(uFrame.MVVM.ViewModels.ViewModel viewModel, Transform parent)
    {
        yield return null;
        var viewBase = InstantiateView(viewModel);
        var trans = viewBase.transform;
        var rectTrans = viewBase.GetComponent<RectTransform>();
        trans.SetParent(parent);
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
        // Placed first among its siblings; the zero offsets stretch it to the parent's anchors.
        trans.SetSiblingIndex(0);
        rectTrans.offsetMin = Vector2.zero;
        rectTrans.offsetMax = Vector2.zero;

        // Only a status bar view model records the view, which keeps later commands from loading
        // it again.
        if ((viewModel as StatusBarViewModel) != null) {
            _statusBarView = viewBase;
        }
        yield return null;
    }

    private void LoadComponentDone()
    {
        //1つ終わったらまず1減らす
        WidgetManager.NumberLoading--;
        if (WidgetManager.NumberLoading == 0) {
            this.ExecuteLoadWidgetDone();
        }
    }

    public override void LoadWidgetExecuted(LoadWidgetCommand command)
    {
        base.LoadWidgetExecuted(command);

        // The count is reset only when no load is in flight. A second command during loading then
        // keeps the pending count, and the completion fires once.
        if (!_statusBarLoading) {
            WidgetManager.NumberLoading = 0;
        }

        if (_statusBarView == null && !_statusBarLoading) {
            _statusBarLoading = true;
            WidgetManager.NumberLoading++;
            // The completion callback, not onNext, clears the loading flag and decrements the
            // count.
            Observable.FromCoroutine(() => InitView(WidgetManager.StatusBar, _TransBar)).Subscribe(_ => {}, () => {
                _statusBarLoading = false;
                LoadComponentDone();
            });
        } else if (WidgetManager.NumberLoading == 0) {
            this.ExecuteLoadWidgetDone();
        }
    }

    protected override void OnDestroy()
    {
        if ((WidgetManager != null) && (WidgetManager.Disposable != null)) {
            WidgetManager.Disposable.Dispose();
        }
    }
}
