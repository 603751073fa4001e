/*
 * Holds a chapter id, position and map index, with the chapter id defaulting to 1.
 */
using UnityEngine;

/// <summary>
/// 背景マップ情報格納クラス
/// </summary>
public class BackgroundMapInfo
{
    public long ChapterId;
    public Vector3 CurrentPosition;
    public int MapIndex;
    public BackgroundMapInfo()
    {
        ChapterId = 1;
    }
}
