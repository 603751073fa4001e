/*
 * Holds a chapter marker object and a list of mission marker objects.
 */
using System.Collections.Generic;
using UnityEngine;
public class AdventureChapterData : MonoBehaviour
{
    public GameObject ChapterPosition;
    public List<GameObject> MissionPositions; // 目印の座標用
}
