/*
 * Drives the help menu, which switches between a page list and a detail panel that shows a page in
 * a web view. Becoming visible resets it to the list and fires the load command, and a new current
 * page with a Master opens its detail.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;

public class HelpMenuView : HelpMenuViewBase
{
    public GameObject ObjListView;
    public GameObject ObjDetail;
    public RectTransform WebViewRect;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // This runs when the menu is shown and when it is hidden, so the web view closes and the
        // list returns before any reload.
        CloseDetail();
        if (arg1)
        {
            ExecuteLoadHelpMenu();
        }
    }

    public override void PagesRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    public void CloseDetail()
    {
        ViewBase.SetActive(ObjListView, true);
        ViewBase.SetActive(ObjDetail, false);
        LayerManagerView.Instance.CloseWebView();
    }

    public void ClosePopup()
    {
        Publish(new ClosePopupCommand() { ContentType = typeof(HelpMenuViewModel) });
    }

    public override void CurrentChanged(PageViewModel arg1)
    {
        if (arg1 != null && arg1.Master !=null)
        {
            ShowDetail(arg1.Master);
        }
    }

    void ShowDetail(MasterPage page)
    {
        if (page == null)
        {
            return;
        }

        ViewBase.SetActive(ObjListView, false);
        ViewBase.SetActive(ObjDetail, true);

        // The URL comes from the page's Id, and WebViewRect sets where the web view is placed.
        string url = ApiSetting.GetApiViewPage(page.Id);

        LayerManagerView.Instance.ShowWebView(url, WebViewRect);
    }
}
