/*
 * Detects a swipe between pointer down and pointer up on this object and raises the matching
 * direction action. Positions come from Input.mousePosition, not from the event data.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private const float Threshold = 150f;
    Vector2 _firstPressPos;
    Vector2 _secondPressPos;
    Vector2 _currentSwipe;
    public Action EventUp;
    public Action EventDown;
    public Action EventLeft;
    public Action EventRight;

    public void OnPointerDown(PointerEventData eventData)
    {
        _firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Swipe();
    }

    public void Swipe()
    {
        _currentSwipe = new Vector2(_secondPressPos.x - _firstPressPos.x, _secondPressPos.y - _firstPressPos.y);
        // Only the direction is kept here; the length is measured separately from the raw
        // positions. A swipe counts for an axis when the cross component lies within ±0.5, which
        // is about 30 degrees of that axis, so at most one action fires. Example: (100,100) to
        // (110,300) gives (10,200), which normalises to about (0.05,1.0), with a distance of about
        // 200 > 150, so EventUp fires. An exact diagonal gives about 0.71 on both components and
        // fires nothing.
        _currentSwipe.Normalize();
        float distance = Vector2.Distance(_secondPressPos, _firstPressPos);
        //swipe upwards
        if (_currentSwipe.y > 0f && _currentSwipe.x > -0.5f && _currentSwipe.x < 0.5f && distance > Threshold)
        {
            if (EventUp != null)
            {
                EventUp();
            }
        }
        //swipe down
        if (_currentSwipe.y < 0f && _currentSwipe.x > -0.5f && _currentSwipe.x < 0.5f && distance > Threshold)
        {
            if (EventDown != null)
            {
                EventDown();
            }
        }
        //swipe left
        if (_currentSwipe.x < 0f && _currentSwipe.y > -0.5f && _currentSwipe.y < 0.5f && distance > Threshold)
        {
            if (EventLeft != null)
            {
                EventLeft();
            }
        }
        //swipe right
        if (_currentSwipe.x > 0f && _currentSwipe.y > -0.5f && _currentSwipe.y < 0.5f && distance > Threshold)
        {
            if (EventRight != null)
            {
                EventRight();
            }
        }
    }
}
