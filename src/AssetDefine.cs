/// <summary>
/// Two interfaces declare how the game loads assets by a numeric resource id: prefabs, sprites,
/// textures, animation clips, Spine skeleton data and plain objects. Every load hands its result to
/// a callback instead of returning it, so a caller must continue its work inside that callback.
/// IAssetLoaderManager offers cached, uncached, preload and queueMode variants plus destroy-by-id
/// calls. IAssetManager pairs most loads with an Unload call. Skeleton loads can return a long next
/// to the asset, and releasing such a skeleton takes that second id as well as the resource id.
/// </summary>
public interface IAssetLoaderManager
{
	void LoadPrefab(long resourceId, System.Action<UnityEngine.GameObject> callBack = null);

	void LoadPrefabWithoutCache(long resourceId, System.Action<UnityEngine.GameObject> callBack = null);

	void PreloadPrefab(long resourceId, System.Action<UnityEngine.GameObject> callBack);

	/// <summary>
	/// The callback also gets the resource id, so one handler passed to several preloads can tell
	/// which finished; queueMode defaults to false.
	/// </summary>
	void PreloadPrefab(long resourceId, System.Action<long, UnityEngine.GameObject> callBack, bool queueMode = false);

	void LoadSprite(long resourceId, System.Action<UnityEngine.Sprite> callBack, bool queueMode = false);

	void LoadSpriteWithoutCache(long resourceId, System.Action<UnityEngine.Sprite> callBack);

	void PreloadSprite(long resourceId, System.Action<long, UnityEngine.Sprite> callBack, bool queueMode = false);

	void LoadSpriteCoroutine(long resourceId, System.Action<UnityEngine.Sprite> callBack);

	void LoadSpriteCoroutineWithoutCache(long resourceId, System.Action<UnityEngine.Sprite> callBack);

	void LoadTexture2D(long resourceId, System.Action<UnityEngine.Texture2D> callBack, bool queueMode = false);

	void PreloadTexture2D(long resourceId, System.Action<long, UnityEngine.Texture2D> callBack, bool queueMode = false);

	void LoadAnimationClip(long resourceId, System.Action<UnityEngine.AnimationClip> callBack, bool queueMode = false);

	void PreloadAnimationClip(long resourceId, System.Action<long, UnityEngine.AnimationClip> callBack, bool queueMode = false);

	void DestroyPrefabById(long id);

	void DestroySpriteById(long id, bool forceClear = false);

	/// <summary>
	/// Returns nothing, unlike the WithReference overloads, so a caller that must release one
	/// specific reference later uses those instead; hasRef defaults to true, and queueMode and
	/// async to false.
	/// </summary>
	void LoadSkeleton(long resourceId, System.Action<Spine.Unity.SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false, bool async = false);

	/// <summary>
	/// The long returned here is a value a caller keeps, since DestroySkeletonById needs a
	/// reference id as well as the skeleton id.
	/// </summary>
	long LoadSkeletonWithReference(long resourceId, System.Action<Spine.Unity.SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false);

	long LoadSkeletonWithReference(long resourceId, System.Action<long, Spine.Unity.SkeletonDataAsset> callBack = null);

	long LoadSkeletonWithReferenceAsync(long resourceId, System.Action<Spine.Unity.SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false);

	void PreloadSkeleton(long resourceId, System.Action<long, Spine.Unity.SkeletonDataAsset> callBack, bool hasRef = true, bool queueMode = false);

	/// <summary>
	/// Takes both ids, so a release names one reference rather than the whole skeleton.
	/// </summary>
	void DestroySkeletonById(long skeletonId, long referenceId);

	bool IsReferenceSkeleton(long skeletonId);

	/// <summary>
	/// The parameterless overload takes no id list, while the list overload below removes only the
	/// given ids.
	/// </summary>
	void RemoveDontClearSkeletons();

	void AddDontClearSkeletons(System.Collections.Generic.List<long> idList);

	void RemoveDontClearSkeletons(System.Collections.Generic.List<long> idList);

	void DestroyCacheAllStronger();

	bool IsExistDontClearSkeletons(long id);
}
/// <summary>
/// Unlike IAssetLoaderManager, most loads here have an Unload counterpart, and the callback
/// parameters are named callback.
/// </summary>
public interface IAssetManager
{

	void LoadPrefab(long resourceId, System.Action<UnityEngine.GameObject> callback);

    void LoadPrefabWithoutCache(long resourceId, System.Action<UnityEngine.GameObject> callback);

    void UnloadPrefab(long resourceId);

    void LoadSprite(long resourceId, System.Action<UnityEngine.Sprite> callback);

	/// <summary>
	/// This overload returns a long to the caller; the one below returns void and passes the long
	/// to the callback with the sprite.
	/// </summary>
	long LoadSpriteWithReference(long resourceId, System.Action<UnityEngine.Sprite> callback);

	void LoadSpriteWithReference(long resourceId, System.Action<long, UnityEngine.Sprite> callback);

	void LoadSpriteWithoutCache(long resourceId, System.Action<UnityEngine.Sprite> callback);

    void LoadSpriteAfterOneFrame(long resourceId, System.Action<UnityEngine.Sprite> callback);

    void LoadSpriteAfterOneFrameWithoutCache(long resourceId, System.Action<UnityEngine.Sprite> callback);

    void UnloadSprite(long resourceId);

    /// <summary>
    /// The two-argument UnloadSprite names a reference as well as the resource, matching the long
    /// that LoadSpriteWithReference returns.
    /// </summary>
    void UnloadSprite(long resourceId, long referenceId);

	void ForceUnloadSprite(long resourceId);

    void LoadTexture(long resourceId, System.Action<UnityEngine.Texture2D> callback);

    void LoadAnimationClip(long resourceId, System.Action<UnityEngine.AnimationClip> callback);

	long LoadSkeletonWithReference(long resourceId, System.Action<Spine.Unity.SkeletonDataAsset> callback);

	void LoadSkeletonWithReference(long resourceId, System.Action<long, Spine.Unity.SkeletonDataAsset> callback);

	long LoadSkeletonWithReferenceAsync(long resourceId, System.Action<Spine.Unity.SkeletonDataAsset> callback);

	void LoadSkeletonWithReferenceAsync(long resourceId, System.Action<long, Spine.Unity.SkeletonDataAsset> callback);

	void LoadSkeleton(long resourceId, System.Action<Spine.Unity.SkeletonDataAsset> callback);

	bool IsSkeletonHasReferences(long resourceId);

    bool IsSkipSkeletonInLoading(long resourceId);
    
    void UnloadSkeleton(long resourceId, long referenceId);

    /// <summary>
    /// These four calls take or act on lists of skeleton resource ids in bulk, while
    /// IsSkipSkeletonInLoading checks one id.
    /// </summary>
    void AddSkipSkeletons(System.Collections.Generic.List<long> resourceIds);
    void RemoveSkipSkeletons(System.Collections.Generic.List<long> resourceIds);
    void TryUnloadSkeletons(System.Collections.Generic.List<long> resourceIds);
    void UnloadSkipSkeletons();
    void ClearCache();
    void CancelAllDependency();
    void CancelAll();
    void LogStats();

    /// <summary>
    /// Loads typed as object leave the caller to cast the result.
    /// </summary>
    void LoadObject(long resourceId, System.Action<object> callback);

    void LoadObjectWithoutCache(long resourceId, System.Action<object> callback);

    void UnloadObject(long resourceId);
}
