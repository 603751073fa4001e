/*
 * Steps a horizontal banner scroll one page per button press. Left raises CurrentStep and right
 * lowers it, with no action when no scroll rect is assigned.
 */
using UnityEngine;

public class ShopBannersHandler : MonoBehaviour
{
    public MyScrollRectHorizontal ScrollRect;

    public void OnMoveLeft()
    {
        if (ScrollRect != null)
        {
            ScrollRect.CurrentStep += 1;
        }
    }

    public void OnMoveRight()
    {
        if (ScrollRect != null)
        {
            ScrollRect.CurrentStep -= 1;
        }
    }
}
