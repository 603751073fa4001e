/*
 * Serialized per-world map sizes plus, for each chapter, a chapter anchor object and its mission
 * anchor objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdventureWorldData : MonoBehaviour {
    public int MapSizeX;
    public int MapSizeY;
    public int MapPieceX;
    public int MapPieceY;
    public List<ChapterData> ChapterDatas;
}

[System.Serializable]
public class ChapterData
{
    public GameObject ChapterPosition;
    public List<GameObject> MissionPositions;
}
