/*
 * Extension methods that load a list into a LoopScrollRect. SetList clears and rebuilds the cells
 * from a start index, and RefreshList replaces the data while keeping the current cells. Two
 * wrappers defer SetList by one frame, or until the rect is active and then one more frame. Each
 * loader copies the elements into a new objectsToFill array, so later adds or removes on the list
 * reach the rect only when it is set again.
 */
using System.Collections.Generic;
using UnityEngine.UI;

public static class LoopScrollRectExtension
{
    public static void SetListAfterOneFrame<T>(this LoopScrollRect scrollRect, List<T> list, int startIndex = 0)
    {
        scrollRect.DelayOneFrame(() =>
        {
            scrollRect.SetList(list, startIndex);
        });
    }

    public static void SetListOnEnable<T>(this LoopScrollRect scrollRect, List<T> list, int startIndex = 0)
    {
        scrollRect.ExecuteOnEnable(() =>
        {
            scrollRect.DelayOneFrame(() =>
            {
                scrollRect.SetList(list, startIndex);
            });
        });
    }

    public static void SetList<T>(this LoopScrollRect scrollRect, List<T> list, int startIndex = 0)
    {
        scrollRect.ClearCells();
        int count = list.Count;
        scrollRect.totalCount = count;
        scrollRect.objectsToFill = new object[count];
        for (int i = 0; i < count; ++i)
        {
            scrollRect.objectsToFill[i] = list[i];
        }
        // An out-of-range start falls back to the first cell. For example, 5 items with startIndex
        // 7 start at 0, and an empty list always uses 0.
        if (startIndex < 0 || startIndex >= count)
        {
            startIndex = 0;
        }
        scrollRect.RefillCells(startIndex);
        scrollRect.enabled = true;
    }

    public static void RefreshList<T>(this LoopScrollRect scrollRect, List<T> list)
    {
        int count = list.Count;
        scrollRect.totalCount = count;
        scrollRect.objectsToFill = new object[count];
        for (int i = 0; i < count; ++i)
        {
            scrollRect.objectsToFill[i] = list[i];
        }
        scrollRect.RefreshCells();
        scrollRect.enabled = true;
    }

    /// <summary>
    /// Runs the action now when the rect is active and enabled, else on the first frame it is.
    /// </summary>
    public static void ExecuteOnEnable(this LoopScrollRect scrollRect, System.Action action)
    {
        if (scrollRect.isActiveAndEnabled)
        {
            action();
            return;
        }
        // The wait also ends if the rect is destroyed, and in that case the action is skipped.
        Runner.UpdateUntil(() => scrollRect == null || scrollRect.isActiveAndEnabled, () =>
        {
            if (scrollRect != null)
            {
                action();
            }
        });
    }
}
