/*
 * Turns left-button swipes into Next or Previouse chapter moves reported through EventMoveChapter.
 * Update and both pointer handlers are empty, so detection happens only when something calls Swipe
 * every frame, since it reads GetMouseButtonDown and GetMouseButtonUp for the current frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;

public class AdventureTouchHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    /// <summary>
    /// Swipe invokes this directly, so it has to be set before any swipe passes the checks.
    /// </summary>
    public Action<MapMoveType> EventMoveChapter;

    // Update is called once per frame
    void Update()
    {

    }
    

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Same direction rules as AdventureScrolling.Swipe, up or left giving Next and down or right
    /// Previouse, but the release must be more than 50 pixels from the press rather than 10.
    /// </summary>
    public void Swipe()
    {

        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            currentSwipe.Normalize();

            float distance = Vector2.Distance(secondPressPos, firstPressPos);

            if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && distance > 50f)
            {

                EventMoveChapter(MapMoveType.Next);
            }
            if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && distance > 50f)
            {

                EventMoveChapter(MapMoveType.Previouse);
            }
            if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && distance > 50f)
            {

                EventMoveChapter(MapMoveType.Next);
            }
            if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && distance > 50f)
            {
                EventMoveChapter(MapMoveType.Previouse);
            }
        }
    }
}
