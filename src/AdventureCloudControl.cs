/*
 * Gives clouds near the player's current chapter on the adventure map a gentle drift. On start,
 * UpdateClouds stops the tweens it recorded earlier. It then loads the current chapter's position
 * prefab and turns the marker position into the map's local space. Every cloud within 700 units of
 * that point gets an endless back-and-forth path tween. The prefab loads asynchronously, so clouds
 * only start moving once the callback runs.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class AdventureCloudControl:MonoBehaviour
{
    /// <summary>
    /// Clouds to test against the chapter position; their localPosition is compared with the
    /// converted point.
    /// </summary>
    public List<Transform> Clouds = new List<Transform>();
    List<Sequence> sequences= new List<Sequence>();
    /// <summary>
    /// Tweens started by UpdateClouds, recorded so that a later call can kill them.
    /// </summary>
    List<Tweener> Tweeners= new List<Tweener>();
    void Start()
    {
        UpdateClouds();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Shifts a prefab-space point by half the map size minus half a map piece, e.g. x=100,
    /// worldSizeX=2000, worldPieceX=500 gives 100+1000-250=850.
    /// </summary>
    Vector2 ConvertPosition(float x,float y,int worldSizeX, int worldSizeY, int worldPieceX, int worldPieceY)
    {
        var convertPos = new Vector2(0,0);
        convertPos.x = x + (worldSizeX / 2f) - (worldPieceX / 2f);
        convertPos.y = y + (worldSizeY / 2f) - (worldPieceY / 2f);
        return convertPos;
    }

    public void UpdateClouds()
    {
        // A world id of zero or less falls back to world 1 for both the chapter list and
        // worldData.
        var worldId = Service<UserChapterService>.Instance.WorldId <= 0 ? 1 : Service<UserChapterService>.Instance.WorldId;
        var world = DataService<long, MasterData>.Instance.Get<MasterWorld>(worldId);
        Vector2 pos;
        var worldData = DataService<long, MasterData>.Instance.Get<MasterWorld>(worldId);
        // 前ループのアニメーション終了
        foreach (var tween in Tweeners)
        { 
             tween.Kill();
        }
        
        
        // Only the chapter whose id matches the user's current chapter loads its prefab.
        foreach (ChapterItem chapterItem in world.Chapters)
        {
            if (chapterItem.ChapterId == Service<UserChapterService>.Instance.ChapterId)
            {
                AssetLoaderManager.Instance.LoadPrefab(chapterItem.ChapterPositionPrefab, (prefab) => {
                    if (prefab != null)
                    {
                        var package = prefab.GetComponent<AdventureChapterData>();
                         pos = new Vector2(package.ChapterPosition.transform.position.x, package.ChapterPosition.transform.position.y);
                        pos = ConvertPosition(pos.x,pos.y, worldData.MapSizeX, worldData.MapSizeY, worldData.MapPieceX, worldData.MapPieceY);
                        
                        foreach (var cloud in Clouds)
                        {
                            // The converted Vector2 is widened to a Vector3 with z 0 for the
                            // distance check.
                            float distancePosition = Vector3.Distance(cloud.localPosition,pos);
                            if (distancePosition <= 700)
                            {
                                
                                Sequence s = DOTween.Sequence ();
                                var  localPos = cloud.transform.localPosition;

                                // Integer Random.Range excludes its maximum, so offsets run from
                                // -20 to 49 and durations from 8 to 14 seconds.
                                var randParam = Random.Range(-20, 50);
                                var randParam2 = Random.Range(-20, 50);
                                var randSpeed = Random.Range(8, 15);
                                
                                Vector3 routeEnd = new Vector3 (localPos.x+randParam2, localPos.y+randParam, localPos.z);
                                // The path returns to the start point, so with SetLoops(-1) the
                                // cloud oscillates around its original place forever.
                                Tweeners.Add(cloud.
                                    DOLocalPath(new Vector3[]{localPos,routeEnd,localPos},randSpeed, PathType.Linear).
                                    SetLoops(-1));
                            }
                        }
                    }
                } );
            }
        }
      
    }
}
