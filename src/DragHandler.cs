using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer events of its object (down, up, drag, end of drag) to the actions a view sets
/// on it; an action left null is skipped.
/// </summary>
public class DragHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IEndDragHandler
{
    public Action<PointerEventData> onDown;
    public Action<PointerEventData> onUp;
    public Action<PointerEventData> onDrag;
    public Action<PointerEventData> onEnd;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEnd != null)
        {
            onEnd(eventData);
        }
    }
}
