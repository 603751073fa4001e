/*
 * Loads a skill's main asset together with its dependency assets from asset bundles, with up to
 * three loads in flight at once, and counts references so entries can be unloaded later.
 * LoadSkillAsset builds a LoadInfo parent with one child per dependency resource, queues every
 * node, and gives each node an action from one ZipCallBack whose callback passes the parent's
 * GameObject to the caller. CheckLoad moves queued nodes into Load, which uses the asset cache or,
 * one frame later, fetches the bundle by web request and loads the named asset. Every outcome,
 * failure included, ends in OnSuccess, which frees a slot and calls CheckLoad again. Bundles and
 * assets are cached by resource id; DestroyAsset releases all of them, while
 * DestroyAssetFromMasterResource lowers counts down the tree and unloads entries that reach zero.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UniRx;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// One node per requested resource: the loaded object, a reference count, child nodes for
/// dependencies and the action run when its load ends.
/// </summary>
public class LoadInfo {
    UnityEngine.Object _asset;

    public LoadInfo()
    {
        Children = new List<LoadInfo>();
    }

    public MasterResource MasterResource { get; set; }
    public int ReferenceCount;
    public List<LoadInfo> Children { get; set; }
    public Action OnComplete;

    /// <summary>
    /// Returns the object only when this node and every child, checked recursively through their
    /// Asset, hold a non-null object, so one failed dependency makes the parent report null.
    /// </summary>
    public UnityEngine.Object Asset
    {
        get
        {
            if (_asset == null) {
                return null;
            }

            for (int i = 0; i < Children.Count; i++) {
                LoadInfo loadInfo = Children[i];
                UnityEngine.Object asset = loadInfo.Asset;
                if (asset == null) {
                    return null;
                }
            }

            return _asset;
        }
    }

    /// <summary>
    /// Needs MasterResource to be set before it is read.
    /// </summary>
    public long Id {
        get {
            return MasterResource.Id;
        }
    }

    /// <summary>
    /// Holds the subscription of the bundle web request for this node.
    /// </summary>
    public IDisposable Disposable{ get; set; }

    /// <summary>
    /// OnComplete must already be assigned; LoadSkillAsset assigns it before CheckLoad starts any
    /// load.
    /// </summary>
    public void OnSuccess(UnityEngine.Object asset)
    {
        _asset = asset;
        OnComplete();
    }
}

public class SkillDependency : Singleton<SkillDependency> {
    /// <summary>
    /// Upper bound on the number of entries in _loadingList that CheckLoad fills.
    /// </summary>
    const int MaxConcurrentLoading = 3;

    /// <summary>
    /// Nodes waiting for a slot; _loadingList holds nodes in flight, and _loadedList holds the
    /// record per resource that carries its reference count.
    /// </summary>
    Queue<LoadInfo> queue = new Queue<LoadInfo>();
    List<LoadInfo> _loadingList = new List<LoadInfo>();
    List<LoadInfo> _loadedList = new List<LoadInfo>();
    /// <summary>
    /// Both caches are keyed by MasterResource id, so separate nodes for the same resource share
    /// one bundle and one asset.
    /// </summary>
    Dictionary<long, UnityEngine.Object> cache = new Dictionary<long, UnityEngine.Object>();
    Dictionary<long, UnityEngine.AssetBundle> bundleCache = new Dictionary<long, UnityEngine.AssetBundle>();

    public void ClearLoadInfo()
    {
        AssetManager.Instance.CancelAllDependency();
    }

    /// <summary>
    /// A resource whose DependencyList is empty does nothing, and onSuccess is never called for it.
    /// </summary>
    public void LoadSkillAsset(MasterResource item, bool isVerify, Action<GameObject> onSuccess) 
    {
        int dependencyCount = item.DependencyList.Count;
        if (dependencyCount > 0)
        {
            LoadInfo parent = new LoadInfo();
            parent.MasterResource = item;
            // Only the first request for a resource adds a record; later requests raise the stored
            // record's count, and verify requests (isVerify true) never change a count.
            LoadInfo lastLoaded = _loadedList.FirstOrDefault(x => x.MasterResource == item);
            if (lastLoaded != null)
            {
                if (!isVerify)
                {
                    lastLoaded.ReferenceCount += 1;
                }
            }
            else
            {
                if (!isVerify)
                {
                    parent.ReferenceCount = 1;
                }
                _loadedList.Add(parent);
            }

            // The new parent is queued even when a record already existed, so its load runs again
            // and is usually answered from the cache.
            queue.Enqueue(parent);

            ZipCallBack cb = new ZipCallBack(() =>
            {
                GameObject main = parent.Asset as GameObject;
                if (main != null)
                {
                    GameUtil.FixMaterialShader(main);
                    onSuccess(main);
                }
                else
                {
                    onSuccess(null);
                }
            });

            parent.OnComplete = cb.CreateAction();

            foreach(MasterResource resource in item.DependencyResources)
            {
                LoadInfo child = new LoadInfo();
                child.MasterResource = resource;
                // A dependency that already has a record leaves this child's count at 0, which
                // DecreaseReferenceCount later uses to skip it.
                LoadInfo lastDepenLoaded = _loadedList.FirstOrDefault(x => x.MasterResource == resource);
                if (lastDepenLoaded != null)
                {
                    if (!isVerify)
                    {
                        lastDepenLoaded.ReferenceCount += 1;
                    }
                }
                else
                {
                    if (!isVerify)
                    {
                        child.ReferenceCount = 1;
                    }
                    _loadedList.Add(child);
                }

                child.OnComplete = cb.CreateAction();
                parent.Children.Add(child);
                queue.Enqueue(child);
            }

            cb.Subscribe();
            CheckLoad();
        }
    }

    /// <summary>
    /// Starts as many loads as there are free slots, capped by the queue length; for example, 1 in
    /// flight and 5 queued start 2. The batch is dequeued before any Load call, because a cache hit
    /// finishes at once and re-enters CheckLoad, which would change the queue during the loop.
    /// </summary>
    private void CheckLoad()
    {
        int loadCount = MaxConcurrentLoading - _loadingList.Count;
        loadCount = queue.Count > loadCount ? loadCount : queue.Count;
        List<LoadInfo> loadingList = new List<LoadInfo>();
        for (int i = 0; i < loadCount; i++)
        {
            LoadInfo item = queue.Dequeue();
            loadingList.Add(item);
        }
        for (int i = 0; i < loadingList.Count; i++)
        {
            Load(loadingList[i]);
        }
    }

    IEnumerator CheckLoadEnumerator()
    {
        while (queue.Count > 0)
        {
            if (_loadingList.Count < MaxConcurrentLoading)
            {
                LoadInfo item = queue.Dequeue();
                Load(item);
            }
            else
            {
                yield return null;
            }
        }
        yield return null;
    }

    /// <summary>
    /// The node joins _loadingList first so that OnSuccess's Remove finds it, even when the cache
    /// answers at once. Otherwise the work waits one frame through TimerFrame(1).
    /// </summary>
    void Load(LoadInfo loadInfo) 
    {
        _loadingList.Add(loadInfo);

        long id = loadInfo.Id;
        if (cache.ContainsKey(id))
        {
            OnSuccess(loadInfo, cache[id]);
        }
        else
        {
            Observable.TimerFrame(1).Subscribe(x =>
            {
                LoadBundle(loadInfo, bundle =>
                {
                    LoadAsset(loadInfo, bundle, loadInfo.MasterResource.Name, (UnityEngine.Object asset) =>
                    {
                        OnSuccess(loadInfo, asset);
                    },
                    error =>
                    {
                        OnSuccess(loadInfo, null);
                    });
                }, error =>
                {
                    OnSuccess(loadInfo, null);
                });
            });
        }
    }

    /// <summary>
    /// Success and every error path (asset null) both end here, so a failed load still frees its
    /// slot and lets the parent's callback run.
    /// </summary>
    void OnSuccess(LoadInfo loadInfo, UnityEngine.Object asset)
    {
        _loadingList.Remove(loadInfo);
        loadInfo.OnSuccess(asset);
        CheckLoad();
    }

    /// <summary>
    /// Checks the cache again because another node for the same id may have filled it while this
    /// node waited.
    /// </summary>
    void LoadAsset(LoadInfo loadInfo, UnityEngine.AssetBundle bundle, string name, Action<UnityEngine.Object> onSuccess, Action<string> onError)
    {
        if (cache.ContainsKey(loadInfo.Id))
        {
            onSuccess(cache[loadInfo.Id]);
        }
        else
        {
            LoadAssetCo(loadInfo, bundle, name, onSuccess, onError);
        }
    }

    /// <summary>
    /// Loads the asset by name synchronously; only the first asset per id is cached, and later ones
    /// are still passed on.
    /// </summary>
    void LoadAssetCo(LoadInfo loadInfo, UnityEngine.AssetBundle bundle, string name, Action<UnityEngine.Object> onSuccess, Action<string> onError)
    {
        if (name == null || bundle == null)
        {
            onError("name is null or bundle is null " + loadInfo.Id);
            return;
        }

        UnityEngine.Object asset = bundle.LoadAsset(name);

        if (asset != null)
        {
            if (!cache.ContainsKey(loadInfo.Id))
            {
                cache.Add(loadInfo.Id, asset);
            }
            onSuccess(asset);
        }
        else
        {
            onError("assetBundle maybe wrong name !! : id " + loadInfo.Id + " name : " + name);
        }
    }



    void LoadBundle(LoadInfo loadInfo, Action<UnityEngine.AssetBundle> onSuccess, Action<string> onError)
    {
        long id = loadInfo.Id;
        if (bundleCache.ContainsKey(id))
        {
            onSuccess(bundleCache[id]);
        }
        else
        {
            LoadBundleCo(loadInfo, onSuccess, onError);
        }
    }

    /// <summary>
    /// The request fails after 10 seconds. On arrival the bundle cache is checked again because two
    /// nodes for one id can both be downloading, and the later one reuses the first bundle instead
    /// of adding the same key twice, which would throw.
    /// </summary>
    void LoadBundleCo(LoadInfo loadInfo, Action<UnityEngine.AssetBundle> onSuccess, Action<string> onError)
    {
        string path = GetPath(loadInfo.MasterResource);

        if (string.IsNullOrEmpty(path))
        {
            onError("Error path is null: " + loadInfo.Id);
            return;
        }

        loadInfo.Disposable = ObservableWWW.GetWebRequestAssetBundle(path).Timeout(TimeSpan.FromSeconds(10)).Subscribe(
        www =>
        {
            long id = loadInfo.Id;
            if (bundleCache.ContainsKey(id))
            {
                onSuccess(bundleCache[id]);
            }
            else
            {
                UnityEngine.AssetBundle bundle = DownloadHandlerAssetBundle.GetContent(www);
                bundleCache.Add(id, bundle);
                onSuccess(bundle);
            }
        }
        , e =>
        {
            onError("Error load resource file: " + loadInfo.Id);
        });
   }

    /// <summary>
    /// File URI of the resource's file under the persistent files folder.
    /// </summary>
    string GetPath(MasterResource resource) {
		return PathHelper.WWWPath (PathHelper.GetResourcePath(resource));
    }

    /// <summary>
    /// Unload(true) also destroys objects loaded from each bundle; the queue and _loadingList are
    /// left as they are.
    /// </summary>
    public void DestroyAsset() 
    {
        ClearLoadInfo();
		_loadedList.Clear ();

        foreach(var item in bundleCache)
        {
            if (item.Value != null)
            {
                item.Value.Unload(true);
            }
        }
        bundleCache.Clear();

        foreach(var item in cache)
        {
            if (item.Value != null)
            {
                UnityEngine.Object.Destroy(item.Value);
            }
        }
        cache.Clear();
    }

    /// <summary>
    /// Only the first matching record is lowered, once per call.
    /// </summary>
    public void DestroyAssetFromMasterResource(MasterResource masterResource) 
    {
        var lastloadInfo = _loadedList.FirstOrDefault(x => x.MasterResource == masterResource);
        if(lastloadInfo != null)
        {
            DecreaseReferenceCount(lastloadInfo);
        }
    }

    /// <summary>
    /// At zero or below, the bundle and asset for this id are unloaded and removed from both
    /// caches. The children are the nodes built by the same LoadSkillAsset call, and each is
    /// visited whatever the parent's count is; a child whose count is 0 is skipped.
    /// </summary>
    private void DecreaseReferenceCount(LoadInfo loadInfo)
    {
        loadInfo.ReferenceCount -= 1;
        if (loadInfo.ReferenceCount <= 0)
        {
            UnityEngine.AssetBundle bundle = null;
            UnityEngine.Object gameResource = null;

            if (this.bundleCache.TryGetValue(loadInfo.Id, out bundle))
            {
                if (bundle != null)
                {
                    bundle.Unload(true);
                }
                this.bundleCache.Remove(loadInfo.Id);
            }

            if (this.cache.TryGetValue(loadInfo.Id, out gameResource))
            {
                if (gameResource != null)
                {
                    UnityEngine.Object.Destroy(gameResource);
                }

                this.cache.Remove(loadInfo.Id);
            }
        }

        for (int i = 0; i < loadInfo.Children.Count; i++)
        {
            LoadInfo child = loadInfo.Children[i];
            if (child.ReferenceCount > 0)
            {
                DecreaseReferenceCount(child);
            }
        }
    }
}
