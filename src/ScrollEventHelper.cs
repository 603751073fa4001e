/*
 * Forwards the EventSystem's begin-drag, drag and end-drag events to assignable actions; any
 * action left unassigned is skipped. LoginEventRewardView hooks onEndDragAction to snap its scroll
 * to a page.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ScrollEventHelper : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler {
    public Action onDragAction;
    public Action onEndDragAction;
    public Action onBeginDragAction;
    public void OnDrag(PointerEventData data)
    {
        if (onDragAction != null)
        {
            onDragAction();
        }
    }

    public void OnBeginDrag(PointerEventData data)
    {
        if (onBeginDragAction != null)
        {
            onBeginDragAction();
        }
    }

    public void OnEndDrag(PointerEventData data)
    {
        if (onEndDragAction != null)
        {
            onEndDragAction();
        }
    }
}
