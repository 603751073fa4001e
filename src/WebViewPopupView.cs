/*
 * Popup view that drives a web view through LayerManagerView. A non-null page builds a URL from
 * the page Id and shows it inside WebViewRect. Both hiding the popup and closing it close the web
 * view.
 */
using UnityEngine;
using uFrame.Attributes;
using UnityEngine.UI;
public class WebViewPopupView : WebViewPopupViewBase
{
    public RectTransform WebViewRect;
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (!arg1)
        {
            // Unlike BeforeClose, this call does not null-check LayerManagerView.Instance.
            LayerManagerView.Instance.CloseWebView();
        }
    }

    public override void PageChanged(MasterPage page)
    {
        base.PageChanged(page);
        // A null page is ignored, so the web view already on screen stays as it is.
        if (page != null)
        {
            var urlToShow = ApiSetting.GetApiViewPage(page.Id);
            LayerManagerView.Instance.ShowWebView(urlToShow,WebViewRect);
        }
    }
    public override void BeforeClose()
    {
        base.BeforeClose();
        // Here the instance is checked first, so closing does nothing when no LayerManagerView
        // exists.
        if (LayerManagerView.Instance != null)
        {
            LayerManagerView.Instance.CloseWebView();
        }
    }

    #region Event Handlers

    #endregion
}
