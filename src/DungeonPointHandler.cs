using TMPro;
using UnityEngine;

/// <summary>
/// Badge on the dungeon detail showing the points a clear gives: a fixed common point, or the
/// From~To range of event points.
/// </summary>
public class DungeonPointHandler : MonoBehaviour
{
    public TextMeshProUGUI TmpPoint;

    public void SetupCommonPoint(int point)
    {
        Utilities.SetText(TmpPoint, point);
    }

    public void SetupEventPoint(int from, int to)
    {
        Utilities.SetText(TmpPoint, new object[] { from, to }, "{0}~{1}");
    }
}
