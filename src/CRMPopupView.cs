/*
 * Shows CRM events in three scrolling lists: current and ended events wrapped as non-attracting
 * items, and attracting events flagged IsAttracting. AfterShow fills the lists through CheckData
 * and then refreshes the tabs. GoEmptyMessage is shown only when there are no ended events, and
 * VisibleChanged hides it again on every visibility change.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class CRMPopupView : CRMPopupViewBase
{
    public LoopVerticalScrollRect CurrEvents;
    public LoopVerticalScrollRect EndEvents;
    public LoopVerticalScrollRect Apps;
    public TabManager TabManager;
    public GameObject GoEmptyMessage;

    public override void AfterShow()
    {
        base.AfterShow();
        CheckData();
        TabManager.Refresh();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(GoEmptyMessage, false);
    }

    public void Close()
    {
        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(CRMPopupViewModel)
        });
    }

    public void CheckData()
    {
        CurrEvents.SetList(GetItemDatas(Service<CRMService>.Instance.GetCurrentEvents(), false));
        var endEvents = GetItemDatas(Service<CRMService>.Instance.GetEndEvents(), false);
        // Only the ended-events list drives the empty message; an empty current or attracting list
        // does not show it.
        SetActive(GoEmptyMessage, endEvents.Count<=0);
        EndEvents.SetList(GetItemDatas(Service<CRMService>.Instance.GetEndEvents(), false));
        Apps.SetList(GetItemDatas(Service<CRMService>.Instance.GetAttractingEvents(), true));
    }

    /// <summary>
    /// Wraps each event, in order, with the same mode flag; an empty input gives an empty list.
    /// </summary>
    List<CRMItemData> GetItemDatas(List<MasterCRMEvent> events, bool isAttracting)
    {
        var datas = new List<CRMItemData>();
        events.ForEach(x =>
        {
            datas.Add(new CRMItemData
            {
                CRMEvent = x,
                IsAttracting = isAttracting
            });
        });
        return datas;
    }
}
