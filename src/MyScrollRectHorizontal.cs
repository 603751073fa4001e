using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A horizontal scroll list that shows one step (one child of its content) at a time: CurrentStep
/// is the step shown, kept within the content's active children. m_Dragging is true while a finger
/// drags it, and OnDragFinish is called when the drag ends.
/// </summary>
public class MyScrollRectHorizontal : ScrollRect, IBeginDragHandler, IEndDragHandler
{
    public bool m_Dragging;
    public Action OnDragFinish;

    private int _currentStep;

    public int CurrentStep
    {
        get { return _currentStep; }
        set
        {
            var count = StepCount;
            _currentStep = Mathf.Clamp(value, 0, Mathf.Max(0, count - 1));
            horizontalNormalizedPosition = count > 1 ? (float) _currentStep / (count - 1) : 0f;
        }
    }

    private int StepCount
    {
        get
        {
            if (content == null) return 0;
            var count = 0;
            foreach (Transform child in content)
            {
                if (child.gameObject.activeSelf) count++;
            }
            return count;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_Dragging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        m_Dragging = false;
        if (OnDragFinish != null)
            OnDragFinish();
    }
}
