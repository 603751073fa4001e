/*
 * Shows a scrolling adventure map made from a grid of background tiles, with one tile for each
 * background id of the current world. AfterBind waits one frame, checks the current chapter's
 * position prefab, and finds the tiles that overlap a screen-sized area around that chapter.
 * GenerateMap loads those tiles first and puts the rest in _maps, which WaitingForLoadMap drains
 * only after _verifyContinue runs. Move scrolls the tiles' grandparent to a chapter, and while
 * isMoving is set, Update turns each tile on or off by whether it overlaps the root rectangle.
 * Chapter navigation first calls HasOpenLoadingWhenVerifing, which queues the move behind a
 * waiting popup until the deferred tiles have loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class AdventureMapView : AdventureMapViewBase {
    /// <summary>
    /// MoveNextChapter and MovePreviousChapter also read activeSelf of the Next and Previous
    /// buttons as a guard, so a hidden button blocks that move.
    /// </summary>
    public GameObject NextButton;
    public GameObject PreviousButton;
    public GameObject PlayButton;
    public GameObject MissionPrefab;
    public AdventureMapChooseDifficultMode ChooseDifficultMode;
    public AdventureCloudControl AdventureCloudControl;

    /// <summary>
    /// Set in LoadAllMissionCompleteExecuted; until then, chapter moves and the refresh in
    /// VisibleChanged do nothing.
    /// </summary>
    public bool Isinited;

    /// <summary>
    /// Set at the start of Move and cleared in its completion branch; while true, Update re-culls
    /// tiles every frame and BackToCurrentPosition returns at once.
    /// </summary>
    private bool isMoving;

    public GameObject MapBackgroundPrefab;

    public GameObject Parent;

    /// <summary>
    /// Width and height of one tile, copied from the world's MapPieceX and MapPieceY; the tile at
    /// row i, column j sits at (xDelta*j, yDelta*i).
    /// </summary>
    private int xDelta;
    private int yDelta;

    /// <summary>
    /// Grid columns and rows; mapsIds must hold at least xSize*ySize ids, because tiles index it
    /// row by row.
    /// </summary>
    public int xSize = 3;
    public int ySize = 3;

    /// <summary>
    /// Background id for each tile in row-major order; index i*xSize+j is row i, column j.
    /// </summary>
    private List<long> mapsIds = new List<long>();
    /// <summary>
    /// Tile bounds computed before any tile exists, used only to pick which backgrounds load first.
    /// </summary>
    private List<PreloadBackgroundData> listPreloadBackgroundData = new List<PreloadBackgroundData>();
    /// <summary>
    /// Every instantiated tile with its local corner offsets, scanned by
    /// ShowMapBackgroundAroundCameraScreen.
    /// </summary>
    private List<MapBackgroundData> ListMapBackground = new List<MapBackgroundData>();

    /// <summary>
    /// Screen positions saved by OnPointerDown and OnPointerUp; Swipe compares them.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    public RectTransform RectTransformMap;

    /// <summary>
    /// Becomes true once every deferred tile sprite has loaded; until then
    /// HasOpenLoadingWhenVerifing intercepts navigation.
    /// </summary>
    private bool _loadResourceDone;
    /// <summary>
    /// Holds the one pending navigation that runs after deferred loading; only the first request
    /// while loading is kept.
    /// </summary>
    private System.Action _callback;

    /// <summary>
    /// Built in AfterBind; starts checking and loading the remaining backgrounds and chapter
    /// prefabs, and runs on the first intercepted navigation.
    /// </summary>
    private System.Action _verifyContinue;

    /// <summary>
    /// Tiles whose sprites were not loaded in GenerateMap, waiting for WaitingForLoadMap.
    /// </summary>
    private List<MapBackgroundData> _maps = new List<MapBackgroundData>();

    void Update()
    {
        // Culling runs each frame only while Move's tween is animating.
        if (isMoving)
        {
            ShowMapBackgroundAroundCameraScreen();
        }
    }

    public override void BeforeClose()
    {
        base.BeforeClose();
        // Closing the map also closes any open mission show-up popup.
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof (MissionShowUpViewModel)
        });
    }

    public void LoadWorldChapter(long worldId = 1)
    {
        // Stores the world in the chapter service, which the other lookups read, and caches this
        // world's tile size and background ids.
        Service<UserChapterService>.Instance.WorldId = worldId;
        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(worldId);
        xDelta = worldData.MapPieceX;
        yDelta = worldData.MapPieceY;
        mapsIds = worldData.WorldMapBackground;
    }

    /// <summary>
    /// Builds the same grid layout as GenerateMap without creating objects, so visible tiles can be
    /// chosen before anything loads.
    /// </summary>
    public void PreloadMapData(long worldId)
    {
        LoadWorldChapter(worldId);
        var mapIndex = 1;
        var _s = RectTransformMap.localScale;
        for (var i = 0; i < ySize; i++)
        {
            for (var j = 0; j < xSize; j++)
            {
                var data = new PreloadBackgroundData();
                // mapIndex starts at 1, so mapIndex - 1 walks mapsIds row by row: 0, 1, 2 on the
                // first row of a 3x3 grid.
                data.Id = mapsIds[mapIndex - 1];
                data.MapPos = new Vector3(xDelta*j, yDelta*i, 0f);
                data.Width = xDelta;
                data.Height = yDelta;
                // Corners are half the tile size divided by RectTransformMap's scale, while MapPos
                // stays unscaled; with xDelta 1000 and scale x 2, TopLeft.x is -250.
                data.TopLeft = new Vector2(-data.Width/2f/_s.x, data.Height/2f/_s.y);
                data.TopRight = new Vector2(data.Width/2f/_s.x, data.Height/2f/_s.y);
                data.BottomLeft = new Vector2(-data.Width/2f/_s.x, -data.Height/2f/_s.y);
                data.BottomRight = new Vector2(data.Width/2f/_s.x, -data.Height/2f/_s.y);
                listPreloadBackgroundData.Add(data);

                mapIndex++;
            }
        }
    }

    public List<long> GetListBackgroundNeeded()
    {
        // Fills listPreloadBackgroundData for the service's current world before testing overlap.
        PreloadMapData(Service<UserChapterService>.Instance.WorldId);

        var chapterId = Service<UserChapterService>.Instance.ChapterId;
        // The area tested is the size of the root RectTransform, centred on the current chapter's
        // map position.
        var pos = GetChapterPosition(chapterId);

        var result = new List<long>();
        for (var i = 0; i < listPreloadBackgroundData.Count; i++)
        {
            // Keeps each tile whose bounds touch or overlap that area, so the result lists the
            // backgrounds visible when the map first opens on this chapter.
            if (CheckCollisionRect(listPreloadBackgroundData[i],
                this.gameObject.transform.root.GetComponent<RectTransform>(), pos))
            {
                result.Add(listPreloadBackgroundData[i].Id);
            }
        }
        return result;
    }

    /// <summary>
    /// Creates every tile under Parent at its grid position; BGFirst tiles start loading their
    /// sprites now, and the others go to _maps for WaitingForLoadMap.
    /// </summary>
    public IEnumerator GenerateMap(long worldId, List<long> BGFirst, Action OnComplete)
    {
        LoadWorldChapter(worldId);
        var mapIndex = 1;

        // Each sprite load started here gets one action from this ZipCallBack; OnComplete is the
        // callback it wraps.
        var zip = new ZipCallBack(OnComplete);

        for (var i = 0; i < ySize; i++)
        {
            for (var j = 0; j < xSize; j++)
            {
                var mapPos = new Vector3(xDelta*j, yDelta*i, 0f);
                var map = Instantiate(MapBackgroundPrefab);
                map.transform.SetParent(Parent.transform);
                map.GetComponent<RectTransform>().SetWidth(xDelta);
                map.GetComponent<RectTransform>().SetHeight(yDelta);
                map.transform.localPosition = mapPos;
                // Scale is reset after SetParent because Unity keeps the world transform by
                // default, which can leave a non-unit local scale.
                map.transform.localScale = new Vector3(1, 1, 1);
                var data = CaculateMapBackgroundData(map);
                // Index is zero-based, matching the position in mapsIds.
                data.Index = mapIndex - 1;

                var bgId = mapsIds[mapIndex - 1];
                data.BGId = bgId;

                ListMapBackground.Add(data);

                var canLoadFirst = BGFirst.Contains(bgId);
                if (canLoadFirst)
                {
                    LoadSpriteToImageByBackgroundId(map.GetComponent<Image>(), bgId, zip.CreateAction());
                    // Waits one frame after each started load, so tile loads are spread across
                    // frames.
                    yield return null;
                }
                else
                {
                    _maps.Add(data);
                }

                mapIndex++;
            }
        }

        AudioManager.Instance.PlayMusicByKey("AdventureMap");

        // Subscribe is called only after every tile is created and every first-load action exists.
        zip.Subscribe();
    }

    /// <summary>
    /// Returns corners relative to the tile's centre in its own unscaled size; a 1000x800 tile
    /// gives TopLeft (-500, 400) and BottomRight (500, -400).
    /// </summary>
    public MapBackgroundData CaculateMapBackgroundData(GameObject map)
    {
        var w = map.GetComponent<RectTransform>().GetWidth();
        var h = map.GetComponent<RectTransform>().GetHeight();
        var data = new MapBackgroundData()
        {
            MapBackground = map,
            TopLeft = new Vector2(-w/2f, h/2f),
            TopRight = new Vector2(w/2f, h/2f),
            BottomLeft = new Vector2(-w/2f, -h/2f),
            BottomRight = new Vector2(w/2f, -h/2f)
        };
        return data;
    }

    /// <summary>
    /// Moves a tile-local point into this view's space using positions and scales only; rotation is
    /// ignored. The tile must be a descendant of this view's object, because the walk stops only
    /// there.
    /// </summary>
    private Vector2 ConvertMapBackgroundPointToAdventureMapPoint(GameObject mapBackground, Vector2 point)
    {
        var result = point;
        result.x += mapBackground.transform.localPosition.x*mapBackground.transform.localScale.x;
        result.y += mapBackground.transform.localPosition.y*mapBackground.transform.localScale.y;

        var currentParent = mapBackground.transform.parent;
        // At each ancestor the offset is added before scaling. For example, (-500, 400) on a tile
        // at (1000, 0), under a parent at (0, 0) whose own parent sits at (-1500, -200), with all
        // scales 1, ends at (-1000, 200).
        while (currentParent.gameObject != this.gameObject)
        {
            result.x = (result.x + currentParent.transform.localPosition.x)*currentParent.transform.localScale.x;
            result.y = (result.y + currentParent.transform.localPosition.y)*currentParent.transform.localScale.y;
            currentParent = currentParent.transform.parent;
        }

        return result;
    }

    private void LoadSpriteToImageByBackgroundId(Image img, long backgroundId, Action callback)
    {
        AssetLoaderManager.Instance.LoadSprite(backgroundId, (spr =>
        {
            SetImage(img.GetComponent<Image>(), spr);
            // The callback is optional and runs only after the sprite has been put on the image.
            if (callback != null) callback();
        }), false);
    }

    /// <summary>
    /// Returns the position-prefab ids of the current world's chapters in chapter order.
    /// </summary>
    public List<long> GetListPrefabChapterPosition()
    {
        var list = new List<long>();
        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);
        foreach (var chapterItem in worldData.Chapters)
        {
            list.Add(chapterItem.ChapterPositionPrefab);
        }
        return list;
    }

    /// <summary>
    /// Returns 0 when the chapter is not in the current world.
    /// </summary>
    public long GetPrefabIDChapterPosition(long chapterId)
    {
        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);
        foreach (var chapterItem in worldData.Chapters)
        {
            if (chapterItem.ChapterId == chapterId)
            {
                return chapterItem.ChapterPositionPrefab;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads the world position of ChapterPosition in the chapter's prefab, then moves it into
    /// tile-grid coordinates.
    /// </summary>
    private Vector2 GetChapterPosition(long chapterId)
    {
        var position = new Vector2(0, 0);
        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);
        foreach (var chapterItem in worldData.Chapters)
        {
            if (chapterItem.ChapterId == chapterId)
            {
                // position changes only inside this callback, so the returned value reflects the
                // prefab only if the callback has run before ConvertPosition; otherwise (0, 0) is
                // converted.
                AssetLoaderManager.Instance.LoadPrefab(chapterItem.ChapterPositionPrefab, obj =>
                {
                    if (obj != null)
                    {
                        var chapterData = obj.GetComponent<AdventureChapterData>();
                        position.x = chapterData.ChapterPosition.transform.position.x;
                        position.y = chapterData.ChapterPosition.transform.position.y;
                    }
                });
            }
        }

        position = ConvertPosition(position.x, position.y, worldData.MapSizeX, worldData.MapSizeY, worldData.MapPieceX, worldData.MapPieceY);

        return position;
    }

    /// <summary>
    /// Turns a world-centred point into one whose origin is the first tile's centre. With MapSize
    /// 3000x2400 and piece 1000x800, (0, 0) becomes (1000, 800), the centre of the middle tile of a
    /// 3x3 grid.
    /// </summary>
    private Vector2 ConvertPosition(float x, float y, int worldSizeX, int worldSizeY, int worldPieceX, int worldPieceY)
    {
        return new Vector2(0, 0)
        {
            x = x + worldSizeX/2f - worldPieceX/2f,
            y = y + worldSizeY/2f - worldPieceY/2f
        };
    }

    public void SetChapterName(long chapterId)
    {

        MasterChapter chapter = DataService<long, MasterData>.Instance.Get<MasterChapter>(chapterId);
        // If the chapter record is missing, no title is published.
        if (chapter != null)
            uFrameKernel.Instance.Publish(new ChangeHeaderTitleCommand
            {
                Title = chapter.Name
            });

    }

    /// <summary>
    /// The test is inclusive and uses a rectangle of rt's size centred on its anchoredPosition.
    /// </summary>
    private bool IsPointInRT(Vector2 point, RectTransform rt)
    {
        Rect r = rt.rect;
        float x0 = rt.anchoredPosition.x - r.width/2; //left
        float x1 = rt.anchoredPosition.x + r.width/2; //right
        float y0 = rt.anchoredPosition.y + r.height/2; //top
        float y1 = rt.anchoredPosition.y - r.height/2; //bottom
        if (point.x >= x0 && point.x <= x1 && point.y >= y1 && point.y <= y0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// An axis-aligned overlap test in which touching edges count. Tile corners are shifted by
    /// MapPos; the area is rt's size centred on rectAnchoredPosition.
    /// </summary>
    private bool CheckCollisionRect(PreloadBackgroundData data, RectTransform rt, Vector2 rectAnchoredPosition)
    {
        Rect r = rt.rect;
        float x0 = rectAnchoredPosition.x - r.width/2; //left
        float x1 = rectAnchoredPosition.x + r.width/2; //right
        float y0 = rectAnchoredPosition.y + r.height/2; //top
        float y1 = rectAnchoredPosition.y - r.height/2; //bottom

        if (data.TopLeft.x + data.MapPos.x <= x1 && data.TopRight.x + data.MapPos.x >= x0
            && data.TopLeft.y + data.MapPos.y >= y1 && data.BottomLeft.y + data.MapPos.y <= y0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same overlap test, but the corners are already in this view's space and the area is centred
    /// on rt's own anchoredPosition.
    /// </summary>
    private bool CheckCollisionRect(MapBackgroundData data, RectTransform rt)
    {
        Rect r = rt.rect;
        float x0 = rt.anchoredPosition.x - r.width/2; //left
        float x1 = rt.anchoredPosition.x + r.width/2; //right
        float y0 = rt.anchoredPosition.y + r.height/2; //top
        float y1 = rt.anchoredPosition.y - r.height/2; //bottom

        if (data.TopLeft.x <= x1 && data.TopRight.x >= x0
            && data.TopLeft.y >= y1 && data.BottomLeft.y <= y0)
        {
            return true;
        }
        return false;
    }

    private void ShowMapBackgroundAroundCameraScreen()
    {
        foreach (var mapBackgroundData in ListMapBackground)
        {
            var temp = new MapBackgroundData();
            // Each corner is converted separately; the overlap test reads only TopLeft, TopRight
            // and BottomLeft.
            temp.TopLeft = ConvertMapBackgroundPointToAdventureMapPoint(mapBackgroundData.MapBackground,
                mapBackgroundData.TopLeft);
            temp.TopRight = ConvertMapBackgroundPointToAdventureMapPoint(mapBackgroundData.MapBackground,
                mapBackgroundData.TopRight);
            temp.BottomLeft = ConvertMapBackgroundPointToAdventureMapPoint(mapBackgroundData.MapBackground,
                mapBackgroundData.BottomLeft);
            temp.BottomRight = ConvertMapBackgroundPointToAdventureMapPoint(mapBackgroundData.MapBackground,
                mapBackgroundData.BottomRight);

            // A tile is active exactly when it overlaps the root rectangle, so tiles far from the
            // view are switched off.
            if (CheckCollisionRect(temp, this.gameObject.transform.root.GetComponent<RectTransform>()))
            {
                mapBackgroundData.MapBackground.SetActive(true);
            }
            else
            {
                mapBackgroundData.MapBackground.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Scrolls the map to a chapter, either tweened over duration seconds or at once, and passes
    /// the chapter's mission positions, converted like the chapter position, to callBack.
    /// </summary>
    public void Move(long chapterId, Action<List<Vector2>> callBack, bool useTween, float duration = 1f)
    {
        var position = GetChapterPosition(chapterId);

        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);

        var missionPosition = new List<Vector2>();

        foreach (var chapterItem in worldData.Chapters)
        {
            if (chapterItem.ChapterId == chapterId)
            {
                AssetLoaderManager.Instance.LoadPrefab(chapterItem.ChapterPositionPrefab, obj =>
                {
                    if (obj != null)
                    {
                        var chapterData = obj.GetComponent<AdventureChapterData>();
                        foreach (var prefabMissionPos in chapterData.MissionPositions)
                        {
                            missionPosition.Add(ConvertPosition(prefabMissionPos.transform.position.x,
                                prefabMissionPos.transform.position.y, worldData.MapSizeX, worldData.MapSizeY,
                                worldData.MapPieceX, worldData.MapPieceY));
                        }
                    }
                });
            }
        }

        // Set before scrolling, so Update culls tiles on each frame of the tween.
        isMoving = true;
        if (useTween)
        {
            // The tiles' grandparent is anchored at the negative chapter position, which brings
            // that chapter point to the anchor.
            Parent.transform.parent.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-position.x, -position.y),
                    duration)
                .OnComplete(() =>
                {
                    if (callBack != null)
                    {
                        // Clears the moving flag and does one final cull at the resting position
                        // before handing over the mission positions.
                        isMoving = false;
                        ShowMapBackgroundAroundCameraScreen();
                        callBack(missionPosition);
                    }
                });
        }
        else
        {
            Parent.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-position.x, -position.y);
            if (callBack != null)
            {
                isMoving = false;
                ShowMapBackgroundAroundCameraScreen();
                callBack(missionPosition);
            }
        }

        // The header and clouds update right away, before a tween ends.
        SetChapterName(Service<UserChapterService>.Instance.ChapterId);
        AdventureCloudControl.UpdateClouds();
    }

    /// <summary>
    /// Runs setup a frame after binding: check the current chapter's prefab, load only what the
    /// first view needs, and keep the rest for later.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();

        Service<UserChapterService>.Instance.GetWorldAndChapterIsPlaying(null);

        Observable.TimerFrame(1).Subscribe(t =>
        {
            VerifyResourceManager.Instance.VerifyResourceForPosition(GetPrefabIDChapterPosition(Service<UserChapterService>.Instance.ChapterId), () =>
            {
                var sprites = GetListBackgroundNeeded();

                // listSprite holds every background not needed on screen now, and listPrefab holds
                // every chapter position prefab except the current one; both are loaded later.
                var allBackgroundMap = mapsIds;

                var listSprite = new List<long>();
                for (var i = 0; i < allBackgroundMap.Count; i++)
                {
                    var id = allBackgroundMap[i];
                    if (!sprites.Contains(id)) listSprite.Add(id);
                }

                var listNeedVerifyIdChapterPosition = new List<long>() {GetPrefabIDChapterPosition(Service<UserChapterService>.Instance.ChapterId)};

                var allPrefabPosition = GetListPrefabChapterPosition();

                var listPrefab = new List<long>();
                for (var i = 0; i < allPrefabPosition.Count; i++)
                {
                    var id = allPrefabPosition[i];
                    if (!listNeedVerifyIdChapterPosition.Contains(id)) listPrefab.Add(id);
                }

                // Left unrun here; HasOpenLoadingWhenVerifing calls it on the first navigation
                // request, and it ends by starting WaitingForLoadMap.
                _verifyContinue = () =>
                {
                    VerifyResourceManager.Instance.VerifyResourcesForAdventure(listSprite, listPrefab, () =>
                    {
                        StartCoroutine(WaitingForLoadMap());
                    }, 1);
                };

                VerifyResourceManager.Instance.VerifyResourcesForAdventure(sprites, listNeedVerifyIdChapterPosition,
                    () =>
                    {
                        // Once the first-view assets are checked, the difficulty picker closes and
                        // tiles are built; when the first sprites finish, chapter data loads.
                        ChooseDifficultMode.Close();
                        StartCoroutine(GenerateMap(Service<UserChapterService>.Instance.WorldId, sprites, LoadDataWhenBackGroundChapterDone));
                    }, 2);
            });
        });
    }

    /// <summary>
    /// Loads sprites for every deferred tile, one per frame, then marks loading done and runs any
    /// queued navigation.
    /// </summary>
    private IEnumerator WaitingForLoadMap()
    {
        yield return null;
        var zip = new ZipCallBack(() =>
        {
            // The flag is set before _callback runs, so the re-invoked move sees loading as done
            // and is not intercepted again.
            _loadResourceDone = true;
            if (_callback != null) _callback();
        });

        for (int i = 0; i < _maps.Count; i++)
        {
            var map = _maps[i];
            LoadSpriteToImageByBackgroundId(map.MapBackground.GetComponent<Image>(), map.BGId, zip.CreateAction());
            // Removing at i and stepping i back keeps the index at 0, so _maps empties from the
            // front.
            _maps.RemoveAt(i--);
            yield return null;
        }
        yield return null;
        zip.Subscribe();
    }

    public override void MissionsAdded(ViewBase view)
    {
        var missionView = (AdventureMapMissionView) view;
        missionView.AdventureMapMission.Position = missionView.AdventureMapMission.Position;
    }

    public override ViewBase MissionsCreateView(ViewModel viewModel)
    {
        // Uses MissionPrefab when it is assigned, otherwise the default view for the view model.
        if (MissionPrefab != null)
        {
            return InstantiateView(MissionPrefab, viewModel);
        }

        return InstantiateView(viewModel);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // When the map is shown again after setup, it refreshes the header, picker, chapter data
        // and music; hiding it unloads hero animations.
        if (Isinited && arg1)
        {
            SetChapterName(Service<UserChapterService>.Instance.ChapterId);

            ChooseDifficultMode.Close();

            Service<UserChapterService>.Instance.GetWorldAndChapterIsPlaying(null);

            LoadDataWhenBackGroundChapterDone();

            AudioManager.Instance.PlayMusicByKey("AdventureMap");
        }
        else if (!arg1)
        {
            Publish(new UnloadHeroAnimationCommand());
        }
    }

    /// <summary>
    /// Each difficulty button is enabled only if the chapter has missions at that level and the
    /// lower level is fully cleared: Hard needs Normal cleared, and Normal needs Easy cleared.
    /// </summary>
    public void CheckDisableOrEnableDifficultMode()
    {
        var chapterData = DataService<long, MasterData>.Instance.Get<MasterChapter>(
            Service<UserChapterService>.Instance.ChapterId);

        if (chapterData.MissionsEasy.Count <= 0 ||
            !Service<UserChapterService>.Instance.CheckAllMissionIsClear(DifficultyType.Easy))
        {
            // SetInteractableButton is called again in later branches, so its final state comes
            // from the last branch that sets it.
            ChooseDifficultMode.SetInteractableButton(false);
            ChooseDifficultMode.DisableMode(DifficultyType.Easy);
        }
        else
        {
            ChooseDifficultMode.EnableMode(DifficultyType.Easy);
        }

        if (chapterData.MissionsHard.Count <= 0 ||
            !Service<UserChapterService>.Instance.CheckAllMissionIsClear(DifficultyType.Normal))
        {
            ChooseDifficultMode.DisableMode(DifficultyType.Hard);
        }
        else
        {
            ChooseDifficultMode.SetInteractableButton(true);
            ChooseDifficultMode.EnableMode(DifficultyType.Hard);
        }

        if (chapterData.MissionsNormal.Count <= 0 ||
            !Service<UserChapterService>.Instance.CheckAllMissionIsClear(DifficultyType.Easy))
        {
            ChooseDifficultMode.DisableMode(DifficultyType.Normal);
        }
        else
        {
            ChooseDifficultMode.SetInteractableButton(true);
            ChooseDifficultMode.EnableMode(DifficultyType.Normal);
        }

    }

    /// <summary>
    /// Returns true while deferred loading is unfinished. The first call stores onComplete, opens a
    /// waiting popup and starts _verifyContinue; later calls during loading are dropped but still
    /// return true.
    /// </summary>
    public bool HasOpenLoadingWhenVerifing(Action onComplete)
    {
        if (!_loadResourceDone)
        {
            if (_callback == null)
            {
                _callback = () =>
                {
                    onComplete();
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                };
                uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
                if (_verifyContinue != null) _verifyContinue();
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// These wrappers are what HasOpenLoadingWhenVerifing stores; each one repeats the move once
    /// loading is done.
    /// </summary>
    private void WaitingForMoveNextChapter()
    {
        MoveNextChapter();
    }
    
    private void WaitingForMovePreviousChapter()
    {
        MovePreviousChapter();
    }

    private void WaitingForMoveToCurrentChapter()
    {
        BackToCurrentPosition();
    }
    
    public void MoveNextChapter()
    {
        if (HasOpenLoadingWhenVerifing(WaitingForMoveNextChapter)) return;

        // After the loading check, the move needs a visible Next button and a finished setup.
        if (!NextButton.activeSelf || !Isinited) return;

        AdventureMap.Missions.Clear();

        ChooseDifficultMode.Close();

        // Both buttons are hidden so further taps are ignored until CallBackWhenMoveDone shows
        // them again.
        NextButton.SetActive(false);
        PreviousButton.SetActive(false);


        Move(Service<UserChapterService>.Instance.GetNextChapter(), CallBackWhenMoveDone, true);
    }

    /// <summary>
    /// Called when a move ends: restores the buttons, hands over mission positions, loads the
    /// chapter's missions, then recomputes difficulty and button states, which may hide a button
    /// again.
    /// </summary>
    public void CallBackWhenMoveDone(List<Vector2> missionPositions)
    {
        NextButton.SetActive(true);
        PreviousButton.SetActive(true);

        AdventureMap.MissionPositions = missionPositions;

        AdventureMap.ExecuteLoadAllMission(Service<UserChapterService>.Instance.ChapterId);

        CheckDisableOrEnableDifficultMode();
        RefreshMoveButtons();
    }

    public void MovePreviousChapter()
    {
        if (HasOpenLoadingWhenVerifing(WaitingForMovePreviousChapter)) return;

        // Same guard as MoveNextChapter, using the Previous button.
        if (!PreviousButton.activeSelf || !Isinited) return;

        AdventureMap.Missions.Clear();

        ChooseDifficultMode.Close();

        NextButton.SetActive(false);
        PreviousButton.SetActive(false);

        Move(Service<UserChapterService>.Instance.GetPreviousChapter(), CallBackWhenMoveDone, true);
    }

    /// <summary>
    /// Blocks swipes past the first or last chapter, in the world's chapter order.
    /// </summary>
    public void MoveChapter(MapMoveType mapMoveType)
    {
        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);
        var chapterId = Service<UserChapterService>.Instance.ChapterId;
        var lastChapterId = worldData.Chapters[worldData.Chapters.Count - 1].ChapterId;
        var firstChapterId = worldData.Chapters[0].ChapterId;

        switch (mapMoveType)
        {
            case MapMoveType.Next:
                if (chapterId != lastChapterId) MoveNextChapter();
                break;
            case MapMoveType.Previouse:
                if (chapterId != firstChapterId) MovePreviousChapter();
                break;
        }
    }

    public override void MissionsRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void LoadAllMissionExecuted(LoadAllMissionCommand command)
    {
        base.LoadAllMissionExecuted(command);
        // Refreshes the difficulty picker once the chapter's missions have loaded.
        ChooseDifficultMode.RefeshUI();
    }

    public override void MoveToChapterExecuted(MoveToChapterCommand command)
    {
        // Jumps to the service's current chapter with no tween and zero duration, so the callback
        // runs before Move returns.
        Move(Service<UserChapterService>.Instance.ChapterId, CallBackWhenMoveDone, false,0);
        CheckDisableOrEnableDifficultMode();
    }
    
    public void LoadDataWhenBackGroundChapterDone()
    {
        // Used as GenerateMap's completion and on re-show; it loads the current chapter's data.
        AdventureMap.ExecuteLoadDataChapter();
    }

    public override void LoadAllMissionCompleteExecuted(LoadAllMissionCompleteCommand command)
    {
        base.LoadAllMissionCompleteExecuted(command);
        // Last step of setup; from here navigation and re-show refreshes are allowed.
        Isinited = true;

        Publish(new CloseLoadingPopupCommand());
        Publish(new CheckUserLevelUpCommand());
        Publish(new CheckClearQuestCommand());
        Publish(new CheckConfirmRaidCommand());

        Publish(new NotifyTutorialCommand { Flag = TutorialTrigger.ShowAdventureMap });

        // Runs any actions queued for the adventure map context.
        Service<PendingActions>.Instance.ProcessContext(ActionContext.AdventureMap);
    }

    /// <summary>
    /// Treats a drag as a swipe only if it is longer than 150 pixels and within about 30 degrees of
    /// an axis. Up or left goes to the next chapter, down or right to the previous one; a drag from
    /// (0, 0) to (-200, 50) normalises to about (-0.97, 0.24), which is left, so Next.
    /// </summary>
    public void Swipe()
    {
        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
        currentSwipe.Normalize();

        var dist = Vector2.Distance(secondPressPos, firstPressPos);

        //swipe up
        if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && dist > 150f)
        {
            MoveChapter(MapMoveType.Next);
        }
        //swipe down
        if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && dist > 150f)
        {
            MoveChapter(MapMoveType.Previouse);
        }
        //swipe left
        if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && dist > 150f)
        {
            MoveChapter(MapMoveType.Next);
        }
        //swipe right
        if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && dist > 150f)
        {
            MoveChapter(MapMoveType.Previouse);
        }
    }


    public void OnPointerDown()
    {
        // Records where the press began for Swipe.
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
    }

    public void OnPointerUp()
    {
        // Records where the press ended, then classifies the drag.
        secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Swipe();
    }

    /// <summary>
    /// Shows Next only if the current chapter is cleared at the current difficulty and the
    /// following chapter has missions at that difficulty; on the last chapter, the current
    /// chapter's own mission count is used. Previous is hidden on the first chapter.
    /// </summary>
    public void RefreshMoveButtons()
    {
        var worldData =
            DataService<long, MasterData>.Instance.Get<MasterWorld>(Service<UserChapterService>.Instance.WorldId);
        var currentChapterId = Service<UserChapterService>.Instance.ChapterId;
        var firstChapterId = worldData.Chapters[0].ChapterId;

        var newChapterId = currentChapterId;

        for (int i = 0; i < worldData.Chapters.Count; i++)
        {
            if (worldData.Chapters[i].ChapterId == currentChapterId &&
                (i + 1) < worldData.Chapters.Count)
                newChapterId = worldData.Chapters[i + 1].ChapterId;
        }

        var newChapterData = DataService<long, MasterData>.Instance.Get<MasterChapter>(newChapterId);
        var missionCount = 0;
        switch (Service<UserChapterService>.Instance.DifficultyType)
        {
            case DifficultyType.Easy:
                missionCount = newChapterData.MissionsEasy.Count;
                break;
            case DifficultyType.Normal:
                missionCount = newChapterData.MissionsNormal.Count;
                break;
            case DifficultyType.Hard:
                missionCount = newChapterData.MissionsHard.Count;
                break;
            default:
                // Any other difficulty value throws.
                throw new ArgumentOutOfRangeException();
        }

        SetActive(NextButton, Service<UserChapterService>.Instance.CheckChapterIsClear(currentChapterId, Service<UserChapterService>.Instance.DifficultyType) && missionCount > 0);
        SetActive(PreviousButton, currentChapterId != firstChapterId);
    }

    /// <summary>
    /// Returns to the player's saved location: ignored while moving, queued behind loading, then
    /// the service's difficulty, chapter and world are reset from CurrentLocation if it exists.
    /// </summary>
    public void BackToCurrentPosition()
    {
        if (isMoving) return;

        if (HasOpenLoadingWhenVerifing(WaitingForMoveToCurrentChapter)) return;

        if (Service<UserChapterService>.Instance.CurrentLocation != null)
        {
            Service<UserChapterService>.Instance.DifficultyType =
                Service<UserChapterService>.Instance.CurrentLocation.DifficultyType;
            Service<UserChapterService>.Instance.ChapterId =
                Service<UserChapterService>.Instance.CurrentLocation.ChapterId;
            Service<UserChapterService>.Instance.WorldId =
                Service<UserChapterService>.Instance.CurrentLocation.WorldId;
        }

        Move(Service<UserChapterService>.Instance.ChapterId, CallBackWhenMoveDone, true);
    }
}
