/*
 * Loads game assets by resource id from master data, keeps them in one cache per asset type, and
 * tracks references so that unload calls know when they may destroy cached objects. Requests are
 * queued and drained in Update. Plain resources run up to ten at a time: a download check, a WWW
 * fetch, then a per-type delegate that takes the bundle's main asset or decodes an image. Prefabs
 * with dependency resources go one at a time through a coroutine that opens every dependency
 * bundle and then loads the parent asset. Each request carries a load-info object whose callback
 * is finished by the result or a timer and dropped by a cancel. ClearCache destroys everything and
 * cancels pending work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Spine.Unity;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

/// <summary>
/// Its queues and dictionaries are read and changed from Update, coroutines and load callbacks.
/// LoadSkeletonData is the only code here that sends work off the main thread, and it comes back
/// through ObserveOnMainThread.
/// </summary>
public class AssetManager : MonoBehaviour, IAssetManager
{
  /// <summary>
  /// Delay that LoadDependencyCo gives a whole dependency set and its parent before it reports
  /// null. It is half of TotalLoadTimeout, so this inner timer fires before the queue entry's own
  /// timer.
  /// </summary>
  public const int LoadTimeout = 5;
  /// <summary>
  /// Delay that each ResourceLoadInfo and DependencyLoadInfo starts once it leaves its queue; when
  /// it fires, the request is logged and completed with null.
  /// </summary>
  public const int TotalLoadTimeout = 10;
  /// <summary>
  /// A FilePath ending in this suffix marks the resource as an asset bundle. Only the sprite
  /// delegate reads that flag; the other delegates always open a bundle, and the texture delegate
  /// always decodes an image.
  /// </summary>
  public const string AssetBundleExtension = ".ab";
  /// <summary>
  /// Upper bound on entries in _currentLoadingResources; Update only starts as many new loads as
  /// there are free slots.
  /// </summary>
  public const int MaxLoadCount = 10;
  /// <summary>
  /// Number of dependency bundles one LoadDependencyCo keeps in flight at once.
  /// </summary>
  public const int MaxDependencyLoadCount = 3;

  #region ISingleton

  private static IAssetManager _instance;

  /// <summary>
  /// Creates the host GameObject on first access and keeps it across scene loads. AddComponent runs
  /// Awake before _instance is assigned, so the new component passes Awake's duplicate check. A
  /// second AssetManager created later while _instance is set destroys its own GameObject.
  /// </summary>
  public static IAssetManager Instance
  {
    get
    {
      if (_instance == null)
      {
        GameObject go = new GameObject();
        DontDestroyOnLoad(go);
        go.name = string.Format("[{0}]", typeof(AssetManager));
        _instance = go.AddComponent<AssetManager>();
      }

      return _instance;
    }
  }

  #endregion

  public enum LoadType
  {
    Prefab,
    Sprite,
    Texture,
    Skeleton,
    AnimationClip,
    Object
  }

  /// <summary>
  /// State for one queued non-dependency load: what to load, the fetched request and the caching
  /// flags. Its callback is finished by the load result or by the timeout, and Cancel drops it.
  /// </summary>
  public class ResourceLoadInfo
  {
    public LoadType LoadType;
    public MasterResource Resource;
    /// <summary>
    /// Set by LoadObject after the fetch succeeds and read by the type delegates; it stays null
    /// when the cache already held the asset.
    /// </summary>
    public WWW WebRequest = null;
    /// <summary>
    /// Filled in from the file extension just before the fetch.
    /// </summary>
    public bool IsAssetBundle;
    public bool IsCache;
    /// <summary>
    /// Set for async skeleton loads; LoadSkeletonDelegate then parses the skeleton data before it
    /// calls back.
    /// </summary>
    public bool PreloadSkeleton;

    private Runner _checkTimeout;
    private Action<object> _callback;

    public void SetCallback(Action<object> callback)
    {
      _callback = callback;
    }

    /// <summary>
    /// Used for success, failure and timeout alike. The timer is stopped first, so a result that
    /// arrives before the timeout does not also get a timed-out call.
    /// </summary>
    public void Callback(object obj)
    {
      StopTimeout();

      ActionUtil.ExecuteOnce(ref _callback, obj);
    }

    private void StopTimeout()
    {
      if (_checkTimeout != null)
      {
        _checkTimeout.Stop();
      }
    }

    /// <summary>
    /// Update starts this when the entry leaves the queue, so time spent waiting in the queue does
    /// not count. On expiry the caller gets null. For entries built by LoadObject or LoadPrefab,
    /// that callback also removes the id from _currentLoadingResources, which frees its slot.
    /// </summary>
    public void StartTimeout()
    {
      _checkTimeout = Runner.Delay(AssetManager.TotalLoadTimeout, true, () =>
      {
        if (Resource != null)
        {
          Debug.LogError(string.Format("Load timeout {0} {1}", LoadType, Resource.Id));
        }

        Callback(null);
      });
    }

    /// <summary>
    /// Drops the callback and stops the timer without touching the fetch in progress. A later
    /// result still runs the type delegate and may still fill the cache, but the dropped callback
    /// is no longer there to receive it.
    /// </summary>
    public void Cancel()
    {
      _callback = null;

      StopTimeout();
    }
  }

  /// <summary>
  /// Queue entry for a prefab that has dependency resources. Update takes one entry at a time, and
  /// the callback receives the finished parent GameObject or null.
  /// </summary>
  public class DependencyLoadInfo
  {
    public MasterResource Resource;
    public bool IsCache;

    private Action<GameObject> _callback;

    private Runner _checkTimeout;

    public void SetCallback(Action<GameObject> callback)
    {
      _callback = callback;
    }

    public void Callback(GameObject obj)
    {
      StopTimeout();

      ActionUtil.ExecuteOnce(ref _callback, obj);
    }

    private void StopTimeout()
    {
      if (_checkTimeout != null)
      {
        _checkTimeout.Stop();
      }
    }

    /// <summary>
    /// onTimeout runs after the callback. Update passes a lambda that frees the single dependency
    /// slot, so the queue can move on while the coroutine of the timed-out entry keeps running.
    /// </summary>
    public void StartTimeout(Action onTimeout = null)
    {
      _checkTimeout = Runner.Delay(AssetManager.TotalLoadTimeout, true, () =>
      {
        if (Resource != null)
        {
          Debug.LogError(string.Format("Load dependency timeout {0}", Resource.Id));
        }

        Callback(null);

        ActionUtil.Execute(onTimeout);
      });
    }

    /// <summary>
    /// Called by CancelAllDependency. The coroutine already started for this entry is not stopped.
    /// </summary>
    public void Cancel()
    {
      _callback = null;

      StopTimeout();
    }
  }

  public bool UsingUnityWebRequestForDependency = true;

  /// <summary>
  /// Dependency bundles and parent bundles kept open, keyed by resource id. A bundle stays here
  /// until UnloadAssetBundle(id) or ClearAssetBundle removes it, and LoadDependencyAssetBundle
  /// reuses it instead of fetching it again.
  /// </summary>
  private readonly Dictionary<long, AssetBundle> _dependencyAssetBundle = new Dictionary<long, AssetBundle>();
  /// <summary>
  /// Besides direct prefabs, this cache also holds assets loaded from dependency bundles, keyed by
  /// the dependency's resource id.
  /// </summary>
  private readonly Dictionary<long, object> _prefabCache = new Dictionary<long, object>();
  private readonly Dictionary<long, object> _spriteCache = new Dictionary<long, object>();
  private readonly Dictionary<long, object> _textureCache = new Dictionary<long, object>();
  private readonly Dictionary<long, object> _skeletonCache = new Dictionary<long, object>();
  private readonly Dictionary<long, object> _animationCache = new Dictionary<long, object>();
  private readonly Dictionary<long, object> _objectCache = new Dictionary<long, object>();

  /// <summary>
  /// Both mappings are built in the constructor. Lookups index them directly, so every LoadType
  /// must appear in both.
  /// </summary>
  private readonly Dictionary<LoadType, Action<ResourceLoadInfo>> _delegateMapping;

  private readonly Dictionary<LoadType, Dictionary<long, object>> _cacheMapping;

  private readonly Queue<DependencyLoadInfo> _dependencyLoadQueue = new Queue<DependencyLoadInfo>();
  private readonly Queue<ResourceLoadInfo> _resourceLoadQueue = new Queue<ResourceLoadInfo>();
  /// <summary>
  /// Resources being fetched, keyed by resource id. Its Count is what MaxLoadCount is measured
  /// against, and the load-info callbacks remove the entries.
  /// </summary>
  private readonly Dictionary<long, ResourceLoadInfo> _currentLoadingResources = new Dictionary<long, ResourceLoadInfo>();
  /// <summary>
  /// Shared counter behind sprite and skeleton reference ids, so ids handed out by the two never
  /// collide.
  /// </summary>
  private long _idCounter;
  /// <summary>
  /// The flag limits Update to one dependency load at a time. The current entry is the one that
  /// owns the slot, and it is not cleared when its load finishes.
  /// </summary>
  private bool _loadingDependency;
  private DependencyLoadInfo _currentLoadingDependency;

  /// <summary>
  /// Maps a dependency resource id to the ids of the parent prefabs that loaded it. UnloadPrefab
  /// unloads a dependency only when this set is empty.
  /// </summary>
  private readonly Dictionary<long, HashSet<long>> _dependencyReferences = new Dictionary<long, HashSet<long>>();
  /// <summary>
  /// Skeleton and sprite tables map a resource id to the reference ids still held by callers.
  /// </summary>
  private readonly Dictionary<long, HashSet<long>> _skeletonReferences = new Dictionary<long, HashSet<long>>();
  private readonly Dictionary<long, HashSet<long>> _spriteReferences = new Dictionary<long, HashSet<long>>();
  /// <summary>
  /// Skeleton ids whose UnloadSkeleton calls are ignored until they are removed from this set or
  /// released by UnloadSkipSkeletons.
  /// </summary>
  private readonly HashSet<long> _skipUnloadSkeletons = new HashSet<long>();

  /// <summary>
  /// Pairs each LoadType with its delegate and its cache. LoadObject, CacheGet and CachePut look up
  /// these two tables by LoadType.
  /// </summary>
  public AssetManager()
  {
    _delegateMapping = new Dictionary<LoadType, Action<ResourceLoadInfo>>()
    {
      {LoadType.Prefab, LoadPrefabDelegate},
      {LoadType.Sprite, LoadSpriteDelegate},
      {LoadType.Texture, LoadTextureDelegate},
      {LoadType.Skeleton, LoadSkeletonDelegate},
      {LoadType.AnimationClip, LoadAnimationDelegate},
      {LoadType.Object, LoadObjectDelegate},
    };

    _cacheMapping = new Dictionary<LoadType, Dictionary<long, object>>()
    {
      {LoadType.Prefab, _prefabCache},
      {LoadType.Sprite, _spriteCache},
      {LoadType.Texture, _textureCache},
      {LoadType.Skeleton, _skeletonCache},
      {LoadType.AnimationClip, _animationCache},
      {LoadType.Object, _objectCache},
    };
  }

  /// <summary>
  /// Only the first instance survives. The log line records the fetch path that dependencies will
  /// use.
  /// </summary>
  private void Awake()
  {
    if (_instance != null)
    {
      DestroyImmediate(gameObject);
    }

    Debug.LogError("UnityWebRequest : " + UsingUnityWebRequestForDependency);
  }

  /// <summary>
  /// Drains both queues once per frame. The dependency queue advances only when its slot is free,
  /// while the resource queue fills every free slot. Example: with 7 loads in flight and 5 queued,
  /// count is 3, so three loads start now and two wait for a later frame.
  /// </summary>
  private void Update()
  {
    if (!_loadingDependency && _dependencyLoadQueue.Count > 0)
    {
      // The slot is claimed before the load starts, because LoadDependency calls back
      // synchronously on a cache hit and releases the slot within this same call.
      _loadingDependency = true;
      _currentLoadingDependency = _dependencyLoadQueue.Dequeue();
      var loadingDependency = _currentLoadingDependency;

      // The timeout only releases the dependency slot; it does not stop the coroutine, so a late
      // result from it can still arrive below.
      _currentLoadingDependency.StartTimeout(() => _loadingDependency = false);

      LoadDependency(loadingDependency, (obj) =>
      {
        // The callback goes to the entry this load was started for; the slot is released only if
        // that entry is still the current one.
        loadingDependency.Callback(obj);

        if (_currentLoadingDependency == loadingDependency)
        {
          _loadingDependency = false;
        }
      });
    }

    if (_resourceLoadQueue.Count > 0)
    {
      // Free slots. With MaxLoadCount or more entries in flight this is zero or less, and nothing
      // starts.
      var count = MaxLoadCount - _currentLoadingResources.Count;

      for (var i = 0; i < count; i++)
      {
        if (_resourceLoadQueue.Count > 0)
        {
          var loadInfo = _resourceLoadQueue.Dequeue();
          var resourceId = loadInfo.Resource.Id;
          // A request for an id that is already in flight still loads but takes no extra slot. The
          // first of the two requests to call back removes the shared entry.
          if (!_currentLoadingResources.ContainsKey(resourceId))
          {
            _currentLoadingResources.Add(resourceId, loadInfo);
          }

          loadInfo.StartTimeout();

          // This can call back within the call, for example when the asset was cached while the
          // entry waited in the queue. The entry is added above first so that the callback's
          // Remove finds it.
          LoadObject(loadInfo);
        }
      }
    }
  }

  #region Prefab

  /// <summary>
  /// Cached variant: the loaded prefab is stored in _prefabCache, and later requests get the same
  /// object.
  /// </summary>
  public void LoadPrefab(long resourceId, Action<GameObject> callBack)
  {
    LoadPrefab(resourceId, callBack, true);
  }

  public void LoadPrefabWithoutCache(long resourceId, Action<GameObject> callBack)
  {
    LoadPrefab(resourceId, callBack, false);
  }

  /// <summary>
  /// Acts only on prefabs in the cache. For a prefab with dependencies it also unloads the parent's
  /// own bundle with all loaded objects. It then drops this prefab from each dependency's reference
  /// set, unloading any dependency that no other parent still uses. Example: parents 10 and 11 both
  /// use dependency 5; unloading 10 leaves {11}, so 5 stays until 11 is unloaded too.
  /// </summary>
  public void UnloadPrefab(long resourceId)
  {
    object obj;

    if (_prefabCache.TryGetValue(resourceId, out obj))
    {
      _prefabCache.Remove(resourceId);

      DestroyObj(obj as Object);

      var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
      if (IsDependency(resource))
      {
        UnloadAssetBundle(resourceId, true);

        foreach (var dependencyResource in resource.DependencyResources)
        {
          RemoveReferenceOrUnload(dependencyResource.Id, resourceId);
        }
      }
    }
  }

  /// <summary>
  /// A dependency with no reference set counts as zero references, so it is unloaded if it is
  /// cached. Dependencies loaded without cache never enter _prefabCache, so this leaves their
  /// bundles in _dependencyAssetBundle.
  /// </summary>
  private void RemoveReferenceOrUnload(long dependencyId, long resourceId)
  {
    HashSet<long> referenceResources;

    if (_dependencyReferences.TryGetValue(dependencyId, out referenceResources))
    {
      referenceResources.Remove(resourceId);
    }

    object obj;
    if (GetDependencyReferenceCount(dependencyId) == 0
        && _prefabCache.TryGetValue(dependencyId, out obj))
    {
      _prefabCache.Remove(dependencyId);

      DestroyObj(obj as Object);

      UnloadAssetBundle(dependencyId, true);
    }
  }

  /// <summary>
  /// Passes allowDestroyingAssets as true, which destroying assets requires. The null check uses
  /// Unity's equality, so an object that is already destroyed is skipped as well.
  /// </summary>
  private void DestroyObj(Object obj)
  {
    if (obj != null)
    {
      DestroyImmediate(obj, true);
    }
  }

  /// <summary>
  /// Even the without-cache path returns a cached prefab when one exists; isCache only decides
  /// whether a new load is stored. On a miss, a prefab with dependency resources goes to the
  /// dependency queue and any other prefab goes to the resource queue. An unknown id calls back
  /// with null at once.
  /// </summary>
  private void LoadPrefab(long resourceId, Action<GameObject> callBack, bool isCache)
  {
    var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);

    if (resource != null)
    {
      var obj = CacheGet(_prefabCache, resource.Id);

      if (obj == null)
      {
        if (IsDependency(resource))
        {
          var info = new DependencyLoadInfo()
          {
            Resource = resource,
            IsCache = isCache
          };

          _dependencyLoadQueue.Enqueue(info);

          info.SetCallback(o =>
          {
            // A failed or timed-out dependency load reaches the caller as null.
            if (o == null)
            {
              ActionUtil.Execute(callBack, null);
            }
            else
            {
              // When the prefab carries a SkillEffect whose skeleton animation has a
              // SkeletonDataAsset, that skeleton is parsed before the caller is told. The caller
              // gets the prefab whether the parse succeeds or fails.
              var skillEffect = o.GetComponent<SkillEffect>();
              if (skillEffect != null && skillEffect.SkeletonAnimation != null)
              {
                var skeletonAnimation = skillEffect.SkeletonAnimation.GetComponent<SkeletonAnimation>();
                if (skeletonAnimation != null)
                {
                  if (skeletonAnimation.SkeletonDataAsset != null)
                  {
                    LoadSkeletonData(skeletonAnimation.SkeletonDataAsset, () =>
                    {
                      ActionUtil.Execute(callBack, o);
                    }, (e) =>
                    {
                      ActionUtil.Execute(callBack, o);
                    });
                  }
                  else
                  {
                    ActionUtil.Execute(callBack, o);
                  }
                }
                else
                {
                  ActionUtil.Execute(callBack, o);
                }
              }
              else
              {
                ActionUtil.Execute(callBack, o);
              }
            }
          });
        }
        else
        {
          var loadInfo = new ResourceLoadInfo()
          {
            LoadType = LoadType.Prefab,
            Resource = resource,
            IsCache = isCache,
          };

          // The id is removed from _currentLoadingResources after the caller's code has run, so
          // the slot stays taken while that code runs.
          loadInfo.SetCallback((o) =>
          {
            ActionUtil.Execute(callBack, o as GameObject);

            _currentLoadingResources.Remove(resource.Id);
          });

          _resourceLoadQueue.Enqueue(loadInfo);
        }
      }
      else
      {
        ActionUtil.Execute(callBack, obj as GameObject);
      }
    }
    else
    {
      ActionUtil.Execute(callBack, null);
    }
  }

  /// <summary>
  /// Preload runs on the calling thread, then LoadSkeleton runs through Observable.Start and the
  /// result returns on the main thread. A parse exception goes to onError, and so does a
  /// TimeoutException if the parse takes more than five seconds. The parsed value is not used; only
  /// completion matters.
  /// </summary>
  private void LoadSkeletonData(SkeletonDataAsset skeletonDataAsset, Action onSuccess, Action<Exception> onError)
  {
    skeletonDataAsset.Preload();

    Observable.Start(() => skeletonDataAsset.LoadSkeleton())
      .Timeout(TimeSpan.FromSeconds(5))
      .ObserveOnMainThread()
      .Subscribe(x =>
      {
        ActionUtil.Execute(onSuccess);
      }, onError);
  }

  /// <summary>
  /// Makes sure the file is on disk, downloading it if it is missing, before the fetch by UriPath
  /// that hands the result to the delegate for its LoadType.
  /// </summary>
  private void LoadObject(ResourceLoadInfo loadInfo)
  {
    CheckDownloadFile(loadInfo.Resource, () => { LoadObject(loadInfo, _delegateMapping[loadInfo.LoadType]); });
  }

  #endregion

  #region Sprite

  public void LoadSprite(long resourceId, Action<Sprite> callback)
  {
    LoadObject(resourceId, LoadType.Sprite, callback, true);
  }

  /// <summary>
  /// The reference id is returned at once, before the sprite has loaded, and the reference is held
  /// even if the load fails. Pass the id to UnloadSprite(resourceId, referenceId) to release it.
  /// </summary>
  public long LoadSpriteWithReference(long resourceId, Action<Sprite> callback)
  {
    var referenceId = AddSpriteReference(resourceId);

    LoadObject(resourceId, LoadType.Sprite, callback, true);

    return referenceId;
  }

  /// <summary>
  /// Same as the overload above, but the reference id goes to the callback together with the
  /// sprite.
  /// </summary>
  public void LoadSpriteWithReference(long resourceId, Action<long, Sprite> callback)
  {
    var referenceId = AddSpriteReference(resourceId);

    LoadObject(resourceId, LoadType.Sprite, (Sprite obj) => { ActionUtil.Execute(callback, referenceId, obj); }, true);
  }

  private long AddSpriteReference(long resourceId)
  {
    var referenceId = NewId();

    HashSet<long> references;
    _spriteReferences.TryGetValue(resourceId, out references);

    if (references == null)
    {
      references = new HashSet<long>();
      _spriteReferences.Add(resourceId, references);
    }

    references.Add(referenceId);

    return referenceId;
  }

  private int GetSpriteReferenceCount(long resourceId)
  {
    HashSet<long> references;
    _spriteReferences.TryGetValue(resourceId, out references);

    return references?.Count ?? 0;
  }

  /// <summary>
  /// The counter is incremented before it is returned, so the first id is 1.
  /// </summary>
  private long NewId()
  {
    _idCounter++;

    return _idCounter;
  }

  public void LoadSpriteWithoutCache(long resourceId, Action<Sprite> callback)
  {
    LoadObject(resourceId, LoadType.Sprite, callback, false);
  }

  /// <summary>
  /// Defers the request to the next frame through LoadSpriteCo. The coroutine runs on this
  /// component, so it does not resume if the component's GameObject is deactivated or destroyed
  /// first.
  /// </summary>
  public void LoadSpriteAfterOneFrame(long resourceId, Action<Sprite> callback)
  {
    StartCoroutine(LoadSpriteCo(resourceId, true, callback));
  }

  public void LoadSpriteAfterOneFrameWithoutCache(long resourceId, Action<Sprite> callback)
  {
    StartCoroutine(LoadSpriteCo(resourceId, false, callback));
  }

  /// <summary>
  /// Does nothing while any reference ids are outstanding; with none, it destroys the cached
  /// sprite.
  /// </summary>
  public void UnloadSprite(long resourceId)
  {
    if (GetSpriteReferenceCount(resourceId) == 0)
    {
      ForceUnloadSprite(resourceId);
    }
  }

  /// <summary>
  /// Releases one reference and removes the set once it is empty, so the count reads zero and the
  /// sprite is destroyed. An unknown referenceId removes nothing, but the unload still goes ahead
  /// if no references remain.
  /// </summary>
  public void UnloadSprite(long resourceId, long referenceId)
  {
    HashSet<long> references;
    if (_spriteReferences.TryGetValue(resourceId, out references))
    {
      references.Remove(referenceId);

      if (references.Count == 0)
      {
        _spriteReferences.Remove(resourceId);
      }
    }

    UnloadSprite(resourceId);
  }

  /// <summary>
  /// Destroys the sprite's texture as well as the sprite, so any other holder of that texture loses
  /// it. The reference sets are not touched.
  /// </summary>
  public void ForceUnloadSprite(long resourceId)
  {
    object obj;

    if (_spriteCache.TryGetValue(resourceId, out obj))
    {
      _spriteCache.Remove(resourceId);

      var sprite = obj as Sprite;
      if (sprite)
      {
        DestroyImmediate(sprite.texture, true);
        DestroyImmediate(sprite, true);

        sprite = null;
      }
    }
  }

  /// <summary>
  /// yield return null resumes on the next frame, so the request is queued one frame later.
  /// </summary>
  private IEnumerator LoadSpriteCo(long resourceId, bool isCache, Action<Sprite> callback)
  {
    yield return null;

    if (isCache)
    {
      LoadSprite(resourceId, callback);
    }
    else
    {
      LoadSpriteWithoutCache(resourceId, callback);
    }
  }

  #endregion

  #region Texture

  public void LoadTexture(long resourceId, Action<Texture2D> callback)
  {
    LoadObject(resourceId, LoadType.Texture, callback, true);
  }

  #endregion

  #region Skeleton

  /// <summary>
  /// Adds a reference before loading and returns its id. The skeleton is cached and is released
  /// through UnloadSkeleton with that id.
  /// </summary>
  public long LoadSkeletonWithReference(long resourceId, Action<SkeletonDataAsset> callback)
  {
    return LoadSkeleton(resourceId, callback, false);
  }

  public void LoadSkeletonWithReference(long resourceId, Action<long, SkeletonDataAsset> callback)
  {
    var referenceId = NewId();
    AddSkeletonReference(resourceId, referenceId);
    LoadObject(resourceId, LoadType.Skeleton, (SkeletonDataAsset skeletonData) => { ActionUtil.Execute(callback, referenceId, skeletonData); }, true);
  }

  /// <summary>
  /// Async variant: on a fresh load the skeleton is parsed by LoadSkeletonData before the callback,
  /// while a cache hit calls back at once without a parse.
  /// </summary>
  public long LoadSkeletonWithReferenceAsync(long resourceId, Action<SkeletonDataAsset> callback)
  {
    return LoadSkeleton(resourceId, callback, true);
  }

  public void LoadSkeletonWithReferenceAsync(long resourceId, Action<long, SkeletonDataAsset> callback)
  {
    var referenceId = NewId();
    AddSkeletonReference(resourceId, referenceId);
    LoadObject(resourceId, LoadType.Skeleton, (SkeletonDataAsset skeletonData) => { ActionUtil.Execute(callback, referenceId, skeletonData); }, true, true);
  }

  private long LoadSkeleton(long resourceId, Action<SkeletonDataAsset> callback, bool asyncSkeleton)
  {
    var referenceId = NewId();
    AddSkeletonReference(resourceId, referenceId);
    LoadObject(resourceId, LoadType.Skeleton, callback, true, asyncSkeleton);

    return referenceId;
  }

  /// <summary>
  /// Loads without adding a reference, so a TryUnloadSkeleton or UnloadSkeleton by another holder
  /// can destroy the asset while this caller still uses it.
  /// </summary>
  public void LoadSkeleton(long resourceId, Action<SkeletonDataAsset> callback)
  {
    LoadObject(resourceId, LoadType.Skeleton, callback, true);
  }

  public bool IsSkeletonHasReferences(long resourceId)
  {
    return GetSkeletonReferenceCount(resourceId) > 0;
  }

  private int GetSkeletonReferenceCount(long resourceId)
  {
    HashSet<long> references;
    _skeletonReferences.TryGetValue(resourceId, out references);

    return references?.Count ?? 0;
  }

  /// <summary>
  /// For a skipped id the method returns before the reference is removed, so that reference stays
  /// in _skeletonReferences until ForceUnloadSkeleton clears the whole set.
  /// </summary>
  public void UnloadSkeleton(long resourceId, long referenceId)
  {
    if (_skipUnloadSkeletons.Contains(resourceId))
    {
      return;
    }

    RemoveSkeletonReference(resourceId, referenceId);

    TryUnloadSkeleton(resourceId);
  }

  private void TryUnloadSkeleton(long resourceId)
  {
    if (!IsSkeletonHasReferences(resourceId))
    {
      ForceUnloadSkeleton(resourceId);
    }
  }

  /// <summary>
  /// Only the skip set is checked; no loading state is consulted.
  /// </summary>
  public bool IsSkipSkeletonInLoading(long resourceId)
  {
    return _skipUnloadSkeletons.Contains(resourceId);
  }

  /// <summary>
  /// Drops every reference for the id, whether or not the cache holds the asset, then destroys the
  /// cached asset together with its atlases.
  /// </summary>
  private void ForceUnloadSkeleton(long resourceId)
  {
    _skeletonReferences.Remove(resourceId);

    object obj;
    if (_skeletonCache.TryGetValue(resourceId, out obj))
    {
      _skeletonCache.Remove(resourceId);

      var skeletonData = obj as SkeletonDataAsset;
      if (skeletonData != null)
      {
        DestroySkeleton(skeletonData);
      }
    }
  }

  public void AddSkipSkeletons(List<long> resourceIds)
  {
    foreach (var resourceId in resourceIds)
    {
      _skipUnloadSkeletons.Add(resourceId);
    }
  }

  public void RemoveSkipSkeletons(List<long> resourceIds)
  {
    foreach (var resourceId in resourceIds)
    {
      _skipUnloadSkeletons.Remove(resourceId);
    }
  }

  /// <summary>
  /// Ignores the skip set, but any id that still has references is left in place.
  /// </summary>
  public void TryUnloadSkeletons(List<long> resourceIds)
  {
    foreach (var resourceId in resourceIds)
    {
      TryUnloadSkeleton(resourceId);
    }    
  }

  /// <summary>
  /// Copies and clears the set first, then ForceUnloadSkeleton destroys each skeleton regardless of
  /// its outstanding references.
  /// </summary>
  public void UnloadSkipSkeletons()
  {
    var ids = _skipUnloadSkeletons.ToList();
    _skipUnloadSkeletons.Clear();

    foreach (var id in ids)
    {
      ForceUnloadSkeleton(id);
    }
  }

  private void AddSkeletonReference(long resourceId, long referenceId)
  {
    HashSet<long> references;
    _skeletonReferences.TryGetValue(resourceId, out references);

    if (references == null)
    {
      references = new HashSet<long>();
      _skeletonReferences.Add(resourceId, references);
    }

    references.Add(referenceId);
  }

  private void RemoveSkeletonReference(long resourceId, long referenceId)
  {
    HashSet<long> references;
    _skeletonReferences.TryGetValue(resourceId, out references);

    if (references != null)
    {
      references.Remove(referenceId);
    }
  }

  #endregion

  #region AnimationClip

  public void LoadAnimationClip(long resourceId, Action<AnimationClip> callback)
  {
    LoadObject(resourceId, LoadType.AnimationClip, callback, true);
  }

  #endregion

  /// <summary>
  /// Destroys every cached asset type by type, including the dependency assets kept in
  /// _prefabCache. It then releases the dependency bundles, clears all reference sets and cancels
  /// pending work. Loads already in flight are not stopped and can fill the caches again when they
  /// finish.
  /// </summary>
  public void ClearCache()
  {
    foreach (var pair in _prefabCache)
    {
      var prefab = pair.Value as Object;

      if (prefab != null)
      {
        DestroyImmediate(prefab, true);
      }
    }

    _prefabCache.Clear();

    foreach (KeyValuePair<long, object> pair in _spriteCache)
    {
      var sprite = pair.Value as Sprite;

      if (sprite)
      {
        DestroyImmediate(sprite.texture, true);
        DestroyImmediate(sprite, true);
      }
    }

    _spriteCache.Clear();

    foreach (var pair in _textureCache)
    {
      var texture = pair.Value as Texture2D;

      if (texture != null)
      {
        DestroyImmediate(texture, true);
      }
    }

    _textureCache.Clear();

    foreach (var pair in _animationCache)
    {
      var animationClip = pair.Value as AnimationClip;

      if (animationClip)
      {
        DestroyImmediate(animationClip, true);
      }
    }

    _animationCache.Clear();

    // StartCoroutine runs ClearAssetBundle up to its first yield at once, so the bundle dictionary
    // and the dependency references are already empty on the next line. The bundles themselves
    // unload one per frame.
    StartCoroutine(ClearAssetBundle());

    foreach (var pair in _skeletonCache)
    {
      var skeletonData = pair.Value as SkeletonDataAsset;

      if (skeletonData != null)
      {
        DestroySkeleton(skeletonData);
      }
    }

    _skeletonCache.Clear();

    foreach (var pair in _objectCache)
    {
      var obj = pair.Value as Object;

      if (obj != null)
      {
        DestroyImmediate(obj, true);
      }
    }

    _objectCache.Clear();

    _dependencyReferences.Clear();
    _skeletonReferences.Clear();
    _spriteReferences.Clear();

    CancelAll();
  }

  /// <summary>
  /// Frees the dependency slot at once. The coroutine of the current entry keeps running, and its
  /// late result reaches only the cancelled entry; it clears _loadingDependency again only if no
  /// newer entry has been taken by then.
  /// </summary>
  public void CancelAllDependency()
  {
    if (_currentLoadingDependency != null)
    {
      _currentLoadingDependency.Cancel();
    }

    while (_dependencyLoadQueue.Count > 0)
    {
      var queue = _dependencyLoadQueue.Dequeue();
      queue.Cancel();
    }

    _loadingDependency = false;
  }

  public void CancelAll()
  {
    CancelAllDependency();

    CancelAllResource();
  }

  /// <summary>
  /// Cancels the callbacks and empties both the in-flight table and the queue, so Update sees all
  /// slots free on its next run.
  /// </summary>
  private void CancelAllResource()
  {
    foreach (var pair in _currentLoadingResources)
    {
      pair.Value.Cancel();
    }

    _currentLoadingResources.Clear();

    _resourceLoadQueue.Clear();
  }

  /// <summary>
  /// Destroys what the data asset references: each atlas material's main texture and the material,
  /// the parsed atlas, the atlas text asset and the skeleton JSON, and then the asset itself. Any
  /// other holder of these textures or materials loses them as well.
  /// </summary>
  private void DestroySkeleton(SkeletonDataAsset dataAsset)
  {
    if (dataAsset == null)
    {
      return;
    }

    var atlasAssets = dataAsset.atlasAssets;
    if (atlasAssets != null)
    {
      for (var i = 0; i < atlasAssets.Length; i++)
      {
        var atlasAsset = atlasAssets[i];

        if (atlasAsset != null)
        {
          for (var j = 0; j < atlasAsset.materials.Length; j++)
          {
            DestroyImmediate(atlasAsset.materials[j].mainTexture, true);
            DestroyImmediate(atlasAsset.materials[j], true);
          }

          var atlas = atlasAsset.GetAtlas();
          if (atlas != null)
          {
            atlas.Dispose();
          }

          DestroyImmediate(atlasAsset.atlasFile, true);
        }
      }
    }

    DestroyImmediate(dataAsset.skeletonJSON, true);
    dataAsset.Dispose();

    DestroyImmediate(dataAsset, true);
    dataAsset = null;
  }

  /// <summary>
  /// Unloads with unloadAllLoadedObjects set to true, so assets loaded from these bundles are
  /// destroyed too. Each bundle is unloaded on its own frame.
  /// </summary>
  private IEnumerator ClearAssetBundle()
  {
    var assetBundles = _dependencyAssetBundle.Values.ToList();
    _dependencyAssetBundle.Clear();
    _dependencyReferences.Clear();

    foreach (var assetBundle in assetBundles)
    {
      if (assetBundle != null)
      {
        UnloadAssetBundle(assetBundle, true);

        yield return null;
      }
    }

    yield return null;
  }

  public void LoadObject(long resourceId, Action<object> callback)
  {
    LoadObject(resourceId, LoadType.Object, callback, true);
  }

  public void LoadObjectWithoutCache(long resourceId, Action<object> callback)
  {
    LoadObject(resourceId, LoadType.Object, callback, false);
  }

  public void UnloadObject(long resourceId)
  {
    object obj;

    if (_objectCache.TryGetValue(resourceId, out obj))
    {
      _objectCache.Remove(resourceId);

      DestroyObj(obj as Object);
    }
  }

  /// <summary>
  /// Generic entry point for every non-dependency type. A cache hit calls back synchronously;
  /// otherwise a load info is queued for Update. The result is cast to T, and a null result passes
  /// through that cast.
  /// </summary>
  private void LoadObject<T>(long resourceId, LoadType loadType, Action<T> callBack, bool isCache, bool asyncSkeleton = false)
  {
    var resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);

    if (resource != null)
    {
      var obj = CacheGet(loadType, resource.Id);

      if (obj == null)
      {
        var loadInfo = new ResourceLoadInfo()
        {
          LoadType = loadType,
          Resource = resource,
          IsCache = isCache,
          PreloadSkeleton = asyncSkeleton
        };

        loadInfo.SetCallback((o) =>
        {
          ActionUtil.Execute(callBack, (T)o);

          _currentLoadingResources.Remove(resource.Id);
        });

        _resourceLoadQueue.Enqueue(loadInfo);
      }
      else
      {
        ActionUtil.Execute(callBack, (T)obj);
      }
    }
    else
    {
      // An unknown id gives sprite callers a new empty Sprite instead of null. Convert.ChangeType
      // returns that object unchanged because its type already matches. Other types get
      // default(T).
      Type type = typeof(T);
      if (type == typeof(Sprite))
      {
        ActionUtil.Execute(callBack, (T)Convert.ChangeType(new Sprite(), type));
      }
      else
      {
        ActionUtil.Execute(callBack, default(T));
      }
    }
  }

  /// <summary>
  /// Runs next at once when a file already exists at FilePath. Otherwise it passes a download built
  /// from the resource's id, URL, file name and checksum to DownloadManager, with next as the
  /// continuation.
  /// </summary>
  public static void CheckDownloadFile(MasterResource resource, Action next)
  {
    if (File.Exists(resource.FilePath))
    {
      ActionUtil.Execute(next);
    }
    else
    {
      var downloadInfo = new DownloadInfo
      {
        Id = resource.Id.ToString(),
        Url = ApiSetting.GetResourceUrl(resource.ResourceUrl),
        Filename = resource.FileName,
        Checksum = resource.Checksum
      };

      DownloadManager.Instance.Download(downloadInfo, next);
    }
  }

  /// <summary>
  /// An empty dependency list counts as no dependencies, so such a prefab takes the plain resource
  /// path.
  /// </summary>
  public static bool IsDependency(MasterResource resource)
  {
    return resource != null && resource.DependencyResources != null && resource.DependencyResources.Count > 0;
  }

  /// <summary>
  /// The cache is checked twice, before the fetch and again when it returns, because another
  /// request for the same id may have filled it in the meantime. In that case the fetched request
  /// goes to no delegate. A fetch error completes the request with null.
  /// </summary>
  private void LoadObject(ResourceLoadInfo loadInfo, Action<ResourceLoadInfo> loadDelegate)
  {
    // Example: a FilePath ending in .ab marks a bundle, and one ending in .png does not.
    loadInfo.IsAssetBundle = loadInfo.Resource.FilePath.EndsWith(AssetBundleExtension);

    var obj = CacheGet(loadInfo.LoadType, loadInfo.Resource.Id);

    if (obj != null)
    {
      loadInfo.Callback(obj);
    }
    else
    {
      GetWwwRequest(loadInfo.Resource.UriPath, (request) =>
      {
        obj = CacheGet(loadInfo.LoadType, loadInfo.Resource.Id);

        if (obj != null)
        {
          loadInfo.Callback(obj);
        }
        else
        {
          loadInfo.WebRequest = request;

          if (loadDelegate != null)
          {
            loadDelegate(loadInfo);
          }
        }
      }, (error) =>
      {
        loadInfo.Callback(null);
      });
    }
  }

  /// <summary>
  /// Takes the bundle's main asset, then unloads the bundle with false, which keeps the prefab
  /// alive while the bundle itself is released. A bundle that cannot be read completes the request
  /// with null.
  /// </summary>
  private void LoadPrefabDelegate(ResourceLoadInfo loadInfo)
  {
    var assetBundle = WebUtil.GetAssetBundle(loadInfo.WebRequest);

    if (assetBundle != null)
    {
      var prefab = assetBundle.mainAsset as GameObject;

      UnloadAssetBundle(assetBundle, false);

      if (prefab != null)
      {
        CachePut(loadInfo, loadInfo.Resource.Id, prefab);
      }

      DisposeWebRequest(loadInfo);

      loadInfo.Callback(prefab);
    }
    else
    {
      loadInfo.Callback(null);
    }
  }

  /// <summary>
  /// Handles both kinds of file: a bundle's main texture, or an image decoded into a new 1x1
  /// texture that LoadImageIntoTexture resizes to fit the image.
  /// </summary>
  private void LoadSpriteDelegate(ResourceLoadInfo loadInfo)
  {
    Texture2D texture = null;
    Sprite sprite = null;

    if (loadInfo.IsAssetBundle)
    {
      var assetBundle = WebUtil.GetAssetBundle(loadInfo.WebRequest);

      if (assetBundle != null)
      {
        texture = assetBundle.mainAsset as Texture2D;

        UnloadAssetBundle(assetBundle, false);
      }
    }
    else
    {
      texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
      loadInfo.WebRequest.LoadImageIntoTexture(texture);
    }

    if (texture != null)
    {
      texture.filterMode = FilterMode.Trilinear;
      texture.wrapMode = TextureWrapMode.Clamp;

      // Example: a 256x128 texture gives the rect (0,0,256,128) and a pivot at its center.
      sprite = SpriteUtil.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f),
        SpriteMeshType.FullRect);
    }

    if (sprite != null)
    {
      CachePut(loadInfo, loadInfo.Resource.Id, sprite);
    }

    DisposeWebRequest(loadInfo);

    loadInfo.Callback(sprite);
  }

  /// <summary>
  /// IsAssetBundle is not consulted here; the download is always decoded as an image.
  /// </summary>
  private void LoadTextureDelegate(ResourceLoadInfo loadInfo)
  {
    var texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
    loadInfo.WebRequest.LoadImageIntoTexture(texture);
    CachePut(loadInfo, loadInfo.Resource.Id, texture);

    DisposeWebRequest(loadInfo);

    loadInfo.Callback(texture);
  }

  /// <summary>
  /// The asset is cached before any parse, so another request finds it in the cache. With
  /// PreloadSkeleton the caller waits for LoadSkeletonData, and a parse failure or timeout reports
  /// null while the asset stays cached.
  /// </summary>
  private void LoadSkeletonDelegate(ResourceLoadInfo loadInfo)
  {
    var assetBundle = WebUtil.GetAssetBundle(loadInfo.WebRequest);

    if (assetBundle != null)
    {
      var skeletonData = assetBundle.mainAsset as SkeletonDataAsset;

      UnloadAssetBundle(assetBundle, false);

      if (skeletonData != null)
      {
        CachePut(loadInfo, loadInfo.Resource.Id, skeletonData);
      }

      DisposeWebRequest(loadInfo);

      if (loadInfo.PreloadSkeleton)
      {
        LoadSkeletonData(skeletonData, () => { loadInfo.Callback(skeletonData); }, (e) => { loadInfo.Callback(null); });
      }
      else
      {
        loadInfo.Callback(skeletonData);
      }
    }
    else
    {
      loadInfo.Callback(null);
    }
  }

  private void LoadAnimationDelegate(ResourceLoadInfo loadInfo)
  {
    var assetBundle = WebUtil.GetAssetBundle(loadInfo.WebRequest);

    if (assetBundle != null)
    {
      var animationClip = assetBundle.mainAsset as AnimationClip;

      UnloadAssetBundle(assetBundle, false);

      if (animationClip != null)
      {
        CachePut(loadInfo, loadInfo.Resource.Id, animationClip);
      }

      DisposeWebRequest(loadInfo);

      loadInfo.Callback(animationClip);
    }
    else
    {
      loadInfo.Callback(null);
    }
  }

  /// <summary>
  /// Accepts any type of main asset; the cache and the callback receive it as a plain object.
  /// </summary>
  private void LoadObjectDelegate(ResourceLoadInfo loadInfo)
  {
    var assetBundle = WebUtil.GetAssetBundle(loadInfo.WebRequest);

    if (assetBundle != null)
    {
      object obj = assetBundle.mainAsset;

      UnloadAssetBundle(assetBundle, false);

      if (obj != null)
      {
        CachePut(loadInfo, loadInfo.Resource.Id, obj);
      }

      DisposeWebRequest(loadInfo);

      loadInfo.Callback(obj);
    }
    else
    {
      loadInfo.Callback(null);
    }
  }

  /// <summary>
  /// Disposes only a finished request; an unfinished one is left as it is.
  /// </summary>
  private void DisposeWebRequest(ResourceLoadInfo loadInfo)
  {
    if (loadInfo.WebRequest != null && loadInfo.WebRequest.isDone)
    {
      loadInfo.WebRequest.Dispose();
    }
  }

  private object CacheGet(Dictionary<long, object> cache, long id)
  {
    object obj;
    cache.TryGetValue(id, out obj);

    return obj;
  }

  private object CacheGet(LoadType loadType, long id)
  {
    Dictionary<long, object> cache = _cacheMapping[loadType];

    return CacheGet(cache, id);
  }

  private void CachePut(Dictionary<long, object> cache, long id, object obj)
  {
    cache[id] = obj;
  }

  /// <summary>
  /// Without IsCache the asset goes only to the caller, and no table in this class keeps it.
  /// </summary>
  private void CachePut(ResourceLoadInfo loadInfo, long id, object obj)
  {
    if (loadInfo.IsCache)
    {
      var loadType = loadInfo.LoadType;
      Dictionary<long, object> cache = _cacheMapping[loadType];

      CachePut(cache, id, obj);
    }
  }

  /// <summary>
  /// A cached parent calls back synchronously, which is why Update claims the slot before calling
  /// this. A resource without dependencies calls back with null.
  /// </summary>
  private void LoadDependency(DependencyLoadInfo loadInfo, Action<GameObject> callback)
  {
    if (IsDependency(loadInfo.Resource))
    {
      var obj = CacheGet(_prefabCache, loadInfo.Resource.Id);

      if (obj == null)
      {
        StartCoroutine(LoadDependencyCo(loadInfo, (parentObj) =>
        {
          ActionUtil.Execute(callback, (GameObject)parentObj);
        }));
      }
      else
      {
        ActionUtil.Execute(callback, (GameObject)obj);
      }
    }
    else
    {
      ActionUtil.Execute(callback, null);
    }
  }

  /// <summary>
  /// Loads every dependency bundle, with at most MaxDependencyLoadCount in flight, and loads the
  /// parent asset from its own bundle only after all dependencies have reported back. The first
  /// null dependency, a null parent or the LoadTimeout timer ends the whole load with null. On
  /// success the parent's material shaders are fixed through GameUtil, and the parent is recorded
  /// as a user of each dependency.
  /// </summary>
  private IEnumerator LoadDependencyCo(DependencyLoadInfo loadInfo, Action<object> callback)
  {
    var dependencyIds = new HashSet<long>();

    var queue = new Queue<MasterResource>();

    foreach (var dependencyResource in loadInfo.Resource.DependencyResources)
    {
      dependencyIds.Add(dependencyResource.Id);
      queue.Enqueue(dependencyResource);
    }

    Runner checkTimeout = null;
    var isCalledback = false;

    // Guarded by isCalledback, so only the first of a failing dependency, the parent load and the
    // timer reaches the callback.
    Action<object> callbackCheck = (parentObj) =>
    {
      if (checkTimeout != null)
      {
        checkTimeout.Stop();
      }

      if (!isCalledback)
      {
        isCalledback = true;

        if (parentObj != null)
        {
          GameUtil.FixMaterialShader(parentObj as GameObject, true);

          AddDependencyReferences(loadInfo);
        }

        ActionUtil.Execute(callback, parentObj);
      }
    };

    // Assigned after callbackCheck is built. The lambda reads the variable when it runs, so it
    // stops this timer.
    checkTimeout = WebUtil.Delay(AssetManager.LoadTimeout, () => callbackCheck(null));

    // Holds the dependencies dispatched but not yet reported; its size is what the per-frame limit
    // counts.
    var loadedSize = new HashSet<long>();

    Action<long, object> onLoadSuccess = (dependencyId, dependencyObj) =>
    {
      if (isCalledback)
      {
        return;
      }

      dependencyIds.Remove(dependencyId);
      loadedSize.Remove(dependencyId);

      if (dependencyObj == null)
      {
        callbackCheck(null);
      }
      else
      {
        // Example: with dependencies {1,2,3}, the parent load starts only when the third success
        // removes the last id, in whatever order they finish.
        if (dependencyIds.Count <= 0)
        {
          LoadDependencyAssetBundle(loadInfo.Resource, (parentId, parentObj) => { callbackCheck(parentObj); }, loadInfo.IsCache);
        }
      }
    };

    // Each frame tops the in-flight count back up to MaxDependencyLoadCount. Example: with 5
    // dependencies, frame 1 dispatches three; if one has reported by the next frame, one more is
    // dispatched. The loop does not check isCalledback, so after a failure or timeout the
    // remaining dependencies are still dispatched and their results are ignored.
    while (queue.Count > 0)
    {
      var loadCount = MaxDependencyLoadCount - loadedSize.Count;

      for (var i = 0; i < loadCount; i++)
      {
        if (queue.Count > 0)
        {
          var dpm = queue.Dequeue();
          loadedSize.Add(dpm.Id);

          LoadDependencyAssetBundle(dpm, onLoadSuccess, loadInfo.IsCache);
        }
      }

      yield return null;
    }

    yield return null;
  }

  /// <summary>
  /// Records the parent's id in each dependency's reference set, creating the set on first use, so
  /// UnloadPrefab can tell when a dependency is no longer used.
  /// </summary>
  private void AddDependencyReferences(DependencyLoadInfo loadInfo)
  {
    foreach (var dpm in loadInfo.Resource.DependencyResources)
    {
      HashSet<long> references;
      _dependencyReferences.TryGetValue(dpm.Id, out references);

      if (references == null)
      {
        references = new HashSet<long>();
        _dependencyReferences.Add(dpm.Id, references);
      }

      references.Add(loadInfo.Resource.Id);
    }
  }

  private int GetDependencyReferenceCount(long dependencyId)
  {
    HashSet<long> references;

    return _dependencyReferences.TryGetValue(dependencyId, out references) ? references.Count : 0;
  }

  /// <summary>
  /// Tries three sources in order: the asset cached in _prefabCache, a bundle already open in
  /// _dependencyAssetBundle, or a download check followed by a fetch. The cache hit calls back
  /// synchronously.
  /// </summary>
  private void LoadDependencyAssetBundle(MasterResource resource, Action<long, object> callback, bool isCache)
  {
    var obj = CacheGet(_prefabCache, resource.Id);

    if (obj == null)
    {
      AssetBundle assetBundle;

      if (_dependencyAssetBundle.TryGetValue(resource.Id, out assetBundle))
      {
        StartCoroutine(LoadAssetCo(resource.Id, assetBundle, resource.Name, callback, isCache));
      }
      else
      {
        CheckDownloadFile(resource, () =>
        {
          LoadDependencyAssetBundle(resource.Id, resource.UriPath, resource.Name, callback, isCache);
        });
      }
    }
    else
    {
      if (callback != null)
      {
        callback(resource.Id, obj);
      }
    }
  }

  /// <summary>
  /// Either fetch path reports null for this id on error.
  /// </summary>
  private void LoadDependencyAssetBundle(long id, string uri, string assetName, Action<long, object> callback,
    bool isCache)
  {
    if (!UsingUnityWebRequestForDependency)
    {
      GetWwwRequest(uri, (request) =>
      {
        var assetBundle = WebUtil.GetAssetBundle(request);

        LoadAsset(id, assetBundle, assetName, callback, isCache);
      }, (error) => { ActionUtil.Execute(callback, id, null); });
    }
    else
    {
      GetUnityWebRequestAssetBundle(uri, (request) =>
      {
        var assetBundle = WebUtil.GetAssetBundle(request);

        LoadAsset(id, assetBundle, assetName, callback, isCache);
      }, (error) => { ActionUtil.Execute(callback, id, null); });
    }
  }

  /// <summary>
  /// The first bundle stored for an id is kept. A later bundle for the same id is used for this
  /// load but is not recorded.
  /// </summary>
  private void LoadAsset(long id, AssetBundle assetBundle, string assetName, Action<long, object> callback, bool isCache)
  {
    if (assetBundle == null)
    {
      if (callback != null)
      {
        callback(id, null);
      }

      return;
    }

    if (!_dependencyAssetBundle.ContainsKey(id))
    {
      _dependencyAssetBundle.Add(id, assetBundle);
    }

    StartCoroutine(LoadAssetCo(id, assetBundle, assetName, callback, isCache));
  }

  /// <summary>
  /// Loads the asset by name asynchronously and waits for it across frames; the bundle stays open.
  /// The asset is cached only when isCache is set.
  /// </summary>
  private IEnumerator LoadAssetCo(long id, AssetBundle assetBundle, string assetName, Action<long, object> callback,
    bool isCache)
  {
    var request = assetBundle.LoadAssetAsync(assetName);

    if (request != null)
    {
      yield return request;

      var asset = request.asset;

      if (asset != null && isCache)
      {
        CachePut(_prefabCache, id, asset);
      }

      if (callback != null)
      {
        callback(id, asset);
      }
    }
    else
    {
      if (callback != null)
      {
        callback(id, null);
      }
    }
  }

  private void UnloadAssetBundle(long id, bool unloadAllLoadedObjects)
  {
    AssetBundle assetBundle;

    if (_dependencyAssetBundle.TryGetValue(id, out assetBundle))
    {
      _dependencyAssetBundle.Remove(id);

      UnloadAssetBundle(assetBundle, unloadAllLoadedObjects);
    }
  }

  /// <summary>
  /// An exception from Unload is caught and dropped, so loops such as the one in ClearAssetBundle
  /// go on to the next bundle.
  /// </summary>
  private void UnloadAssetBundle(AssetBundle assetBundle, bool unloadAllLoadedObjects)
  {
    if (assetBundle == null)
    {
      return;
    }

    try
    {
      assetBundle.Unload(unloadAllLoadedObjects);
    }
    catch
    {
      // ignored
    }
  }

  private void GetWwwRequest(string uri, Action<WWW> onSuccess, Action<string> onError)
  {
    WebUtil.GetWwwRequest(uri, onSuccess, onError);
  }

  private void GetUnityWebRequestAssetBundle(string uri, Action<UnityWebRequest> onSuccess, Action<string> onError)
  {
    WebUtil.GetUnityWebRequest(UnityWebRequestType.AssetBundle, uri, onSuccess, onError);
  }

  /// <summary>
  /// Counts five stores; the animation and object caches are left out of both the lines and the
  /// total. Example: 2 bundles, 4 prefabs, 3 sprites, 0 textures and 1 skeleton give a total of 10.
  /// </summary>
  public void LogStats()
  {
    var sb = new StringBuilder();
    sb.AppendLine("_dependencyAssetBundle: " + _dependencyAssetBundle.Count);
    sb.AppendLine("_prefabCache: " + _prefabCache.Count);
    sb.AppendLine("_spriteCache: " + _spriteCache.Count);
    sb.AppendLine("_textureCache: " + _textureCache.Count);
    sb.AppendLine("_skeletonCache: " + _skeletonCache.Count);

    var total = _dependencyAssetBundle.Count + _prefabCache.Count + _spriteCache.Count + _textureCache.Count +
                _skeletonCache.Count;

    sb.AppendLine("Total count: " + total);

    Debug.Log(sb.ToString());
  }
}
