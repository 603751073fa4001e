/*
 * Builds a grid of background tiles under Parent for a world, then pans the map so a chosen
 * chapter sits at the anchor origin and reports its mission points. LoadWorldChapter, called by
 * both generators, loads the world record, fills mapsIds and sets the shared
 * UserChapterService.WorldId that GetChapterPosition and Move later read, so a map should be
 * generated before Move is used. Chapter and mission points come from each chapter's position
 * prefab and go through ConvertPosition into map coordinates. Swipe runs every frame from Update
 * and raises MoveEvent with Next or Previouse.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System;
using uFrame.MVVM.Views;

public class AdventureScrolling : MonoBehaviour {

    /// <summary>
    /// Tile width in pixels and horizontal step between tiles; the generators use it both for
    /// spacing and for the RectTransform width, as yDelta does for the vertical.
    /// </summary>
    public int xDelta = 1167;
    public int yDelta = 1167;

    public float Speed;

    public GameObject MapBackgroundPrefab;
    public GameObject Parent;

    public bool IsInit;

    public int xSize;
    public int ySize;

    private Vector2 StartPosition;
    private Vector2 EndPosition;

    public System.Action<MapMoveType> MoveEvent;

    /// <summary>
    /// Replaced by LoadWorldChapter with the looked-up world record, whose WorldMapBackground list
    /// becomes mapsIds.
    /// </summary>
    private MasterWorld MasterWorld = new MasterWorld();

    /// <summary>
    /// Background ids read in row-major order by the generators; it must hold at least xSize *
    /// ySize entries or the list indexer throws.
    /// </summary>
    private List<long> mapsIds = new List<long>();

    private Vector2 GetChapterPosition(long chapterId)
    {

        Vector2 position = new Vector2(0, 0);
        // The world comes from UserChapterService.WorldId, which LoadWorldChapter sets, not from
        // the MasterWorld field.
        MasterWorld masterWorld = DataService<long, MasterData>.Instance.Get<MasterWorld>(UserChapterService.Instance.WorldId);
        foreach (var chapter in masterWorld.Chapters)
        {
            if(chapter.ChapterId == chapterId)
            {
                // The position is set only inside this load callback, from the prefab's
                // ChapterPosition transform; with no matching chapter or a null prefab it stays
                // (0,0) before conversion.
                AssetLoaderManager.Instance.LoadPrefab(chapter.ChapterPositionPrefab, (obj) =>
                {
                    if(obj != null)
                    {
                        var data = obj.GetComponent<AdventureChapterData>();
                        position.x = data.ChapterPosition.transform.position.x;
                        position.y = data.ChapterPosition.transform.position.y;
                    }
                });
            }
        }
        position = ConvertPosition(position.x, position.y, masterWorld.MapSizeX, masterWorld.MapSizeY, masterWorld.MapPieceX, masterWorld.MapPieceY);
        return position;
    }

    /// <summary>
    /// Shifts a point by half the map size minus half a piece, with integer halves: for size 3501
    /// and piece 1167, 1750 - 583 = 1167 is added on that axis.
    /// </summary>
    private Vector2 ConvertPosition(float x, float y, int worldSizeX, int worldSizeY, int worldPieceX, int worldPieceY)
    {
        return new Vector2(0, 0)
        {
            x = x + (worldSizeX / 2) - (worldPieceX / 2),
            y = y + (worldSizeY / 2) - (worldPieceY / 2)
        };
    }

    /// <summary>
    /// Gathers the chapter's mission points converted like the chapter point, then tweens the
    /// grandparent RectTransform over duration seconds and passes the mission list to callBack when
    /// the tween completes.
    /// </summary>
    public void Move(long chapterId, Action<List<Vector2>> callBack, float duration = 1)
    {
        Vector2 position = GetChapterPosition(chapterId);
        MasterWorld worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(UserChapterService.Instance.WorldId);
        List<Vector2> missionPosition = new List<Vector2>();
        foreach (var chapter in worldData.Chapters)
        {
            if(chapter.ChapterId == chapterId)
            {
                AssetLoaderManager.Instance.LoadPrefab(chapter.ChapterPositionPrefab, (obj) =>
                {
                    var data = obj.GetComponent<AdventureChapterData>();
                    foreach(var pos in data.MissionPositions)
                    {
                        missionPosition.Add(ConvertPosition(pos.transform.position.x, pos.transform.position.y, worldData.MapSizeX, worldData.MapSizeY, worldData.MapPieceX, worldData.MapPieceY));
                    }
                });
            }
        }
        // The position is negated because moving the content by -p brings point p to the anchor: a
        // chapter at (1167, 500) gives anchor (-1167, -500).
        Parent.transform.parent.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-position.x, -position.y), duration).OnComplete(() =>
        {
            if (callBack != null)
            {
                callBack(missionPosition);
            }
        });
    }

    /// <summary>
    /// Same tile build as GenerateMapWith, but it yields after each tile so creation spreads over
    /// frames; it has to be run with StartCoroutine.
    /// </summary>
    public IEnumerator GenerateMapWithCorontine(long worldId, Action OnComplete)
    {
        LoadWorldChapter(worldId);
        int mapIndex = 1;

        // Row-major: i is the row and j the column; with xSize 2 and ySize 2 tiles land at (0,0),
        // (1167,0), (0,1167), (1167,1167) using ids 0 to 3.
        for (int i = 0; i < ySize; i++)
        {
            for (int j = 0; j < xSize; j++)
            {
                Vector3 mapPos = new Vector3(xDelta * j, yDelta * i, 0);
                var map = Instantiate(MapBackgroundPrefab);

                // The sprite arrives through the loader callback, so the image may be filled after
                // the tile is placed.
                LoadSpriteToImageByBackgroundId(map.GetComponent<Image>(), mapsIds[mapIndex - 1]);
                map.transform.SetParent(Parent.transform);
                map.GetComponent<RectTransform>().SetWidth(xDelta);
                map.GetComponent<RectTransform>().SetHeight(yDelta);
                map.transform.localPosition = mapPos;
                // Local scale is reset after SetParent, which keeps world scale by default and can
                // leave another local scale under a scaled canvas.
                map.transform.localScale = new Vector3(1, 1, 1);

                mapIndex++;
                yield return new WaitForSeconds(0);
            }
        }
        // IsInit is set before OnComplete so the callback already sees the map as built.
        IsInit = true;
        OnComplete();
    }

    public void GenerateMapWith(long worldId, Action OnComplete)
    {
        LoadWorldChapter(worldId);
        int mapIndex = 1;

        for (int i = 0; i < ySize; i++)
        {
            for (int j = 0; j < xSize; j++)
            {
                Vector3 mapPos = new Vector3(xDelta * j, yDelta * i, 0);
                var map = Instantiate(MapBackgroundPrefab);

                LoadSpriteToImageByBackgroundId(map.GetComponent<Image>(), mapsIds[mapIndex - 1]);
                map.transform.SetParent(Parent.transform);
                map.GetComponent<RectTransform>().SetWidth(xDelta);
                map.GetComponent<RectTransform>().SetHeight(yDelta);
                map.transform.localPosition = mapPos;
                map.transform.localScale = new Vector3(1, 1, 1);

                mapIndex++;
            }
        }
        IsInit = true;
        OnComplete();
    }

    private void LoadSpriteToImageByBackgroundId(Image img, long backgroundId)
    {
        AssetLoaderManager.Instance.LoadSprite(backgroundId, (spr) =>
        {
            ViewBase.SetImage(img.GetComponent<Image>(), spr);
        }, false);
    }


    #region FXL

    public GameObject WorldData;

    public List<GameObject> ChapterData;

    /// <summary>
    /// Sets the shared WorldId first because GetChapterPosition and Move look the world up through
    /// UserChapterService.
    /// </summary>
    public void LoadWorldChapter(long worldId = 1)
    {
        UserChapterService.Instance.WorldId = worldId;

        MasterWorld = DataService<long, MasterData>.Instance.Get<MasterWorld>(worldId);
        mapsIds = MasterWorld.WorldMapBackground;
    }

    #endregion

    private void Update()
    {
        Swipe();
    }

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    /// <summary>
    /// A press and release of the left button form one swipe; after normalising, it counts as
    /// vertical when |x| &lt; 0.5 and horizontal when |y| &lt; 0.5, and must travel over 10 pixels.
    /// Up and left raise Next, down and right raise Previouse; an exact diagonal like (0.707,
    /// 0.707) matches neither.
    /// </summary>
    public void Swipe()
    {
        Debug.Log(firstPressPos);
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            // Normalising keeps only the direction; the travel distance is taken from the raw
            // points below.
            currentSwipe.Normalize();

            float distance = Vector2.Distance(secondPressPos, firstPressPos);

            if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && MoveEvent != null && distance > 10f)
            {

                MoveEvent(MapMoveType.Next);
            }
            if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && MoveEvent != null && distance > 10f)
            {

                MoveEvent(MapMoveType.Previouse);
            }
            if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && MoveEvent != null && distance > 10f)
            {

                MoveEvent(MapMoveType.Next);
            }
            if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && MoveEvent != null && distance > 10f)
            {
                MoveEvent(MapMoveType.Previouse);
            }
        }
    }
}
