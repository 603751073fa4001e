/*
 * Serves Unity assets (prefabs, Spine skeletons, textures, sprites, animation clips, audio, text)
 * by numeric resource id from a persistent singleton component. Most public load, preload and
 * unload methods forward to AssetManager.Instance, and the preload variants wrap the callback so
 * it also receives the requested id. The private loaders take a different path. They look up the
 * MasterResource record, write IsAsync and QueueMode onto it, and start the WwwLoadAsset
 * coroutine. That coroutine checks a per-type cache, fetches through WWWService, turns the payload
 * into the typed asset, caches it and answers whichever typed callback was supplied. Skeletons and
 * sprites keep reference counters beside their caches, which VerifyFromCache and CacheData raise
 * and the skeleton destroy methods consult together with a keep-list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

/// <summary>
/// A MonoBehaviour so it can run coroutines; the instance sits on its own GameObject marked
/// DontDestroyOnLoad by the Instance getter.
/// </summary>
public class AssetLoaderManager : MonoBehaviour, IAssetLoaderManager
{
	/// <summary>
	/// Typed as the interface, so null checks on it use plain reference equality rather than
	/// Unity's destroyed-object check; it is assigned only in the Instance getter.
	/// </summary>
	private static IAssetLoaderManager _instance;

	/// <summary>
	/// Per-type caches keyed by resource id, filled by CacheData and read by VerifyFromCache;
	/// entries may hold null because values are stored through "as" casts.
	/// </summary>
	private Dictionary<long, GameObject> dictCachePrefab = new Dictionary<long, GameObject>();
	private Dictionary<long, SkeletonDataAsset> dictCacheSkeleton = new Dictionary<long, SkeletonDataAsset>();
	private Dictionary<long, Texture2D> dictCacheTexture2d = new Dictionary<long, Texture2D>();
	private Dictionary<long, Sprite> dictCacheSprite = new Dictionary<long, Sprite>();
	private Dictionary<long, AnimationClip> dictCacheAnimationClip = new Dictionary<long, AnimationClip>();
	private Dictionary<long, AudioClip> dictCacheAudioClip = new Dictionary<long, AudioClip>();
	private Dictionary<long, TextAsset> dictCacheText = new Dictionary<long, TextAsset>();
	/// <summary>
	/// Reference count per cached skeleton id: CacheData starts it at 1 (or 0 when hasRef is false)
	/// and adds 1 per hasRef call, and each VerifyFromCache hit with hasRef adds 1.
	/// </summary>
	private Dictionary<long, int> dictSkeletonPointer = new Dictionary<long, int>();
	/// <summary>
	/// Reference count per cached sprite id, raised on every cache write and every cache hit
	/// regardless of hasRef; it is only emptied by DestroyCacheSprite.
	/// </summary>
	private Dictionary<long, int> dictSpritePointer = new Dictionary<long, int>();
	/// <summary>
	/// Skeleton ids that ForceDestroySkeletonByID keeps instead of destroying; only the single-id
	/// Add/Remove methods touch this list, while the list-based ones go to AssetManager.
	/// </summary>
	private List<long> dontClearSkeletons = new List<long>();

	/// <summary>
	/// Seconds allowed for a background SkeletonDataAsset.LoadSkeleton before the Timeout operator
	/// ends it with an error.
	/// </summary>
	private static int _timeOut = 5;
	
	/// <summary>
	/// Lazily creates the manager on first access, on a new GameObject named "[AssetLoaderManager]"
	/// that survives scene loads.
	/// </summary>
	public static IAssetLoaderManager Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject();
				DontDestroyOnLoad(go);
				go.name = string.Format("[{0}]", typeof(AssetLoaderManager));
				_instance = go.AddComponent<AssetLoaderManager>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// AddComponent runs Awake before the getter stores _instance, so the first instance survives;
	/// any later copy destroys its whole GameObject at once.
	/// </summary>
	private void Awake()
	{
		if (_instance != null)
		{
			DestroyImmediate(gameObject);
		}
	}

	/// <summary>
	/// The quality flag is read on the first frame after creation; until then IsHighQuality reports
	/// its initial true.
	/// </summary>
	private void Start()
	{
		_isHighQuality = Utilities.IsHighQualityDevice();
	}

	private bool _isHighQuality = true;
	public bool IsHighQuality => _isHighQuality;

	public static int TimeOut => _timeOut;

	/// <summary>
	/// Thin forwards: the result comes from AssetManager, and the Action&lt;long, T&gt; variants
	/// below add the requested id so a caller issuing several preloads can tell the results apart.
	/// </summary>
	public void PreloadPrefab(long resourceId, Action<GameObject> callBack)
	{
		AssetManager.Instance.LoadPrefab(resourceId, callBack);
	}

	public void PreloadPrefab(long resourceId, Action<long, GameObject> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadPrefab(resourceId, obj =>
		{
			ActionUtil.Execute(callBack, resourceId, obj);
		});
	}

	/// <summary>
	/// Returns the id AssetManager reports for this skeleton load; the callback gets only the
	/// asset.
	/// </summary>
	public long LoadSkeletonWithReference(long resourceId, Action<SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false)
	{
		return AssetManager.Instance.LoadSkeletonWithReference(resourceId, callBack);
	}

	/// <summary>
	/// Same load, but the callback also receives the requested id; a null callback is skipped here
	/// by the explicit check.
	/// </summary>
	public long LoadSkeletonWithReference(long resourceId, Action<long, SkeletonDataAsset> callBack = null)
	{
		long outResourceId = AssetManager.Instance.LoadSkeletonWithReference(resourceId, obj =>
		{
			if (callBack != null)
			{
				callBack(resourceId, obj);
			}
		});

		return outResourceId;
	}
	
	/// <summary>
	/// Asynchronous counterpart that forwards to AssetManager.LoadSkeletonWithReferenceAsync and
	/// returns its id.
	/// </summary>
	public long LoadSkeletonWithReferenceAsync(long resourceId, Action<SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false)
	{
		return AssetManager.Instance.LoadSkeletonWithReferenceAsync(resourceId, callBack);
	}

	public void PreloadSkeleton(long resourceId, Action<long, SkeletonDataAsset> callBack, bool hasRef = true, bool queueMode = false)
	{
		AssetManager.Instance.LoadSkeleton(resourceId, obj =>
		{
			ActionUtil.Execute(callBack, resourceId, obj);
		});
	}

	public void PreloadSprite(long resourceId, Action<long, Sprite> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadSprite(resourceId, sprite =>
		{
			ActionUtil.Execute(callBack, resourceId, sprite);
		});
	}

	public void PreloadTexture2D(long resourceId, Action<long, Texture2D> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadTexture(resourceId, texture =>
		{
			ActionUtil.Execute(callBack, resourceId, texture);
		});
	}

	public void PreloadAnimationClip(long resourceId, Action<long, AnimationClip> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadAnimationClip(resourceId, animationClip =>
		{
			ActionUtil.Execute(callBack, resourceId, animationClip);
		});
	}

	/// <summary>
	/// Ids of zero or below, or ids with no MasterResource record, answer null at once; other ids
	/// load through SkillDependency when the record lists dependencies, and through WwwLoadAsset
	/// when it does not.
	/// </summary>
	private void LoadPrefab(long resourceId, bool isPreload, bool isCache = true, Action<GameObject> callBack = null, bool queueMode = false, bool async = false)
	{
		if (resourceId <= 0)
		{
			if (callBack != null)
			{
				callBack(null);
			}
          
			return;
		}

		var item = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
		if (item != null)
		{
			// The flags are written onto the shared master record, so a later load of the same id
			// with other flags replaces them; WwwLoadAsset reads them back from the item, not from
			// parameters.
			item.IsAsync = async;
			item.QueueMode = queueMode;
			if (item.DependencyList.Count > 0)
			{
				Singleton<SkillDependency>.Instance.LoadSkillAsset(item, isPreload, gameObject =>
				{
					// A missing object is reported as null and the handler stops.
					if (callBack != null && gameObject == null)
					{
						callBack(null);
						return;
					}

					var skillEffect = gameObject.GetComponent<SkillEffect>();
					// Only async loads of a SkillEffect that has a Spine animation wait for its
					// skeleton data before answering; every other result is handed back at once.
					if (skillEffect != null && item.IsAsync && skillEffect.SkeletonAnimation != null)
					{
						var skeletonAnimation = skillEffect.SkeletonAnimation.GetComponent<SkeletonAnimation>();
						if (skeletonAnimation != null)
						{
							// Preloads the data asset, then runs LoadSkeleton through
							// Observable.Start and brings the result back with
							// ObserveOnMainThread. Success, error and timeout all call onComplete,
							// so the caller is answered within about _timeOut (5) seconds even if
							// parsing stalls.
							Action<SkeletonDataAsset, Action> loadFunc = (skeletonDataAsset, onComplete) =>
							{
								if (skeletonDataAsset != null)
								{
									skeletonDataAsset.Preload();
									Observable.Start(skeletonDataAsset.LoadSkeleton)
										.Timeout(TimeSpan.FromSeconds(_timeOut))
										.ObserveOnMainThread()
										.Subscribe(
											x => { onComplete(); },
											e => { onComplete(); });
								}
								else
								{
									onComplete();
								}
							};

							loadFunc(skeletonAnimation.SkeletonDataAsset, () => callBack(gameObject));
						}
						else
						{
							if (callBack != null)
							{
								callBack(gameObject);
							}
						}
					}
					else
					{
						if (callBack != null)
						{
							callBack(gameObject);
						}
					}
				});
			}
			else
			{
				// No dependencies: a plain fetch with only the prefab callback filled in.
				StartCoroutine(WwwLoadAsset(item, AssetType.Prefab, resourceId, isCache, callBack));
			}
		}
		else
		{
			if (callBack != null)
			{
				callBack(null);
			}
		}
	}

	public void LoadPrefab(long resourceId, Action<GameObject> callBack = null)
	{
		AssetManager.Instance.LoadPrefab(resourceId, callBack);
	}
	
	public void LoadPrefabWithoutCache(long resourceId, Action<GameObject> callBack = null)
	{
		AssetManager.Instance.LoadPrefabWithoutCache(resourceId, callBack);
	}

	/// <summary>
	/// Same guards as the prefab loader; the callback goes into WwwLoadAsset's skeleton slot by
	/// position, and hasRef is passed on so cache hits and writes count references.
	/// </summary>
	private void LoadSkeleton(long resourceId, bool isCache = true, Action<SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false, bool async = false)
	{
		if (resourceId <= 0)
		{
			if (callBack != null)
			{
				callBack(null);
			}
          
			return;
		}

		var item = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
		if (item != null)
		{
			item.IsAsync = async;
			item.QueueMode = queueMode;
			StartCoroutine(WwwLoadAsset(item, AssetType.Skeleton, resourceId, isCache, null, callBack, null, null, null, null, null, hasRef));
		}
		else
		{
			if (callBack != null)
			{
				callBack(null);
			}
		}
	}

	public void LoadSkeleton(long resourceId, Action<SkeletonDataAsset> callBack = null, bool hasRef = true, bool queueMode = false, bool async = false)
	{
		AssetManager.Instance.LoadSkeleton(resourceId, callBack);
	}

	public void LoadSprite(long resourceId, Action<Sprite> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadSprite(resourceId, callBack);
	}
	
	public void LoadSpriteWithoutCache(long resourceId, Action<Sprite> callBack)
	{
		AssetManager.Instance.LoadSpriteWithoutCache(resourceId, callBack);
	}

	/// <summary>
	/// Sprite callers get a new empty Sprite rather than null from these early exits, matching the
	/// error handler in WwwLoadAsset.
	/// </summary>
	private void LoadSprite(long resourceId, bool isCache, Action<Sprite> callBack, bool queueMode = false)
	{
		if (resourceId <= 0)
		{
			if (callBack != null)
			{
				callBack(new Sprite());
			}
          
			return;
		}

		var item = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
		if (item != null)
		{
			item.QueueMode = queueMode;
			// The positional nulls fill the prefab, skeleton and texture slots, so the callback
			// lands in the sprite slot.
			StartCoroutine(WwwLoadAsset(item, AssetType.Sprite, resourceId, isCache, null, null,null, callBack));
		}
		else
		{
			if (callBack != null)
			{
				callBack(new Sprite());
			}
		}
	}

	private void LoadTexture2D(long resourceId, bool isCache, Action<Texture2D> callBack, bool queueMode = false)
	{
		if (resourceId <= 0)
		{
			if (callBack != null)
			{
				callBack(null);
			}
          
			return;
		}

		var item = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
		if (item != null)
		{
			item.QueueMode = queueMode;
			// The callback lands in the third callback slot, which is the Texture2D one.
			StartCoroutine(WwwLoadAsset(item, AssetType.Texture2D, resourceId, isCache, null,null, callBack));
		}
		else
		{
			if (callBack != null)
			{
				callBack(null);
			}
		}
	}

	public void LoadTexture2D(long resourceId, Action<Texture2D> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadTexture(resourceId, callBack);
	}

	private void LoadAnimationClip(long resourceId, bool isCache, Action<AnimationClip> callBack, bool queueMode = false)
	{
		if (resourceId <= 0)
		{
			if (callBack != null)
			{
				callBack(null);
			}
          
			return;
		}

		var item = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
		if (item != null)
		{
			item.QueueMode = queueMode;
			// Four nulls precede the callback, putting it in the AnimationClip slot.
			StartCoroutine(WwwLoadAsset(item, AssetType.AnimationClip, resourceId, isCache, null, null, null, null, callBack));
		}
		else
		{
			if (callBack != null)
			{
				callBack(null);
			}
		}
	}

	public void LoadAnimationClip(long resourceId, Action<AnimationClip> callBack, bool queueMode = false)
	{
		AssetManager.Instance.LoadAnimationClip(resourceId, callBack);
	}

	/// <summary>
	/// Loads one asset and answers every non-null callback with the result cast to its type, so a
	/// mismatched cast yields null. It checks the cache, defines completion and error handlers that
	/// share the captured obj and isDone, starts the fetch, then yields each frame until a handler
	/// sets isDone.
	/// </summary>
	private IEnumerator WwwLoadAsset(MasterResource item, AssetType assetType, long resourceId, bool isCache = true, Action<GameObject> callbackPrefab = null, Action<SkeletonDataAsset> callbackSkeleton = null, Action<Texture2D> callbackTexture2D = null,
	Action<Sprite> callbackSprite = null, Action<AnimationClip> callbackAnimationClip = null, Action<AudioClip> callbackSound = null, Action<TextAsset> callbackText = null, bool hasRef = true)
	{
		// Only exactly zero is caught here; the private loaders have already turned away negative
		// ids.
		if (resourceId.Equals(0))
		{
			if (callbackPrefab != null)
			{
				callbackPrefab(null);
			}

			if (callbackSkeleton != null)
			{
				callbackSkeleton(null);
			}

			if (callbackTexture2D != null)
			{
				callbackTexture2D(null);
			}

			if (callbackSprite != null)
			{
				callbackSprite(null);
			}

			if (callbackAnimationClip != null)
			{
				callbackAnimationClip(null);
			}

			if (callbackSound != null)
			{
				callbackSound(null);
			}

			if (callbackText != null)
			{
				callbackText(null);
			}

			yield break;
		}
		
		object obj = null;
		// A cache hit answers at once; for skeletons and sprites VerifyFromCache has already
		// raised the reference count.
		if (isCache)
		{
			obj = VerifyFromCache(assetType, resourceId, hasRef);
			if (obj != null)
			{
				if (callbackPrefab != null)
				{
					callbackPrefab(obj as GameObject);
				}

				if (callbackSkeleton != null)
				{
					callbackSkeleton(obj as SkeletonDataAsset);
				}

				if (callbackTexture2D != null)
				{
					callbackTexture2D(obj as Texture2D);
				}

				if (callbackSprite != null)
				{
					callbackSprite(obj as Sprite);
				}

				if (callbackAnimationClip != null)
				{
					callbackAnimationClip(obj as AnimationClip);
				}

				if (callbackSound != null)
				{
					callbackSound(obj as AudioClip);
				}

				if (callbackText != null)
				{
					callbackText(obj as TextAsset);
				}


				yield break;
			}
		}

		// isDone ends the wait loop at the bottom; isAssetBundle is set from the path before the
		// fetch starts, so the handlers see it when they build sprites.
		bool isDone = false;
		bool isAssetBundle = false;
		// Handler for the WWW-based fetch; the bundle is read once up front and used by the
		// bundle-based cases.
		Action<long, WWW> onComplete = (id, www) =>
		{
			AssetBundle asset = www.assetBundle;
			Texture2D tempTexture2d = null;

			// Finishes an async skeleton. After parsing it checks the cache again, because another
			// load of the same id may have cached one meanwhile. If so, the cached copy is
			// returned (and counted) and the freshly parsed duplicate is cleared and destroyed.
			// Otherwise the new one is cached with the caller's hasRef. A null asset, an error or
			// a timeout answers null, and every branch sets isDone.
			var loadFunc = new Action<SkeletonDataAsset>((skeletonDataAsset) =>
			{
				if (skeletonDataAsset != null)
				{
					skeletonDataAsset.Preload();
					Observable.Start(skeletonDataAsset.LoadSkeleton)
						.Timeout(TimeSpan.FromSeconds(_timeOut))
						.ObserveOnMainThread()
						.Subscribe(
							x =>
							{
								obj = VerifyFromCache(assetType, resourceId, hasRef);
								if (obj != null)
								{
									isDone = true;

									if (callbackSkeleton != null)
									{
										callbackSkeleton(obj as SkeletonDataAsset);
									}

									if (skeletonDataAsset != null)
									{
										skeletonDataAsset.Clear();
										Object.DestroyImmediate(skeletonDataAsset, true);
										skeletonDataAsset = null;
									}
									return;
								}
								else
								{
									CacheData(assetType, isCache, resourceId, skeletonDataAsset, hasRef);
									if (callbackSkeleton != null)
									{
										callbackSkeleton(skeletonDataAsset);
									}
								}

								isDone = true;
							},
							e =>
								{
									isDone = true;
									if (callbackSkeleton != null)
									{
										callbackSkeleton(null);
									}
								});
				}
				else
				{
					isDone = true;
					if (callbackSkeleton != null)
					{
						callbackSkeleton(null);
					}
				}
			});

			// Text and Sound are converted without a cache check; CacheData has cases for
			// AudioClip but not for Sound, so sound results are not stored.
			switch (assetType)
			{
			case AssetType.Text:
				if (asset != null)
				{
					obj = asset.mainAsset as TextAsset;
				}
				break;
			case AssetType.Prefab:
				// The cache is checked again after the download, because a parallel request may
				// have filled it; with isCache the cached object is kept and the bundle's copy is
				// ignored.
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}
				if (asset != null)
				{
					var tempGameObject = asset.mainAsset as GameObject;
					obj = tempGameObject;
				}
				break;
			case AssetType.Skeleton:
				// An async cache hit answers immediately and sets isDone; the common tail then
				// skips both caching and the second skeleton callback because IsAsync is true.
				if (isCache && item.IsAsync)
				{
					obj = VerifyFromCache(assetType, resourceId, hasRef);
					if (obj != null)
					{
						isDone = true;

						if (callbackSkeleton != null)
						{
							callbackSkeleton(obj as SkeletonDataAsset);
						}
						break;
					}
				}

				if (asset != null)
				{
					obj = asset.mainAsset as SkeletonDataAsset;
				}

				// Async skeletons complete later in loadFunc; a sync skeleton stays in obj and is
				// cached and returned by the tail below.
				if (item.IsAsync)
				{
					var skeletonDataAsset = obj as SkeletonDataAsset;
					loadFunc(skeletonDataAsset);

				}
				break;
			case AssetType.Texture2D:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}
				// The 1x1 texture is only a target; LoadImageIntoTexture replaces its size and
				// pixels with the decoded image.
				tempTexture2d = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture(tempTexture2d);
				obj = tempTexture2d;
				break;
			case AssetType.Sprite:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}

				// Paths ending in .ab supply the texture as the bundle's main asset; anything else
				// is decoded as image bytes. The sprite covers the whole texture with a centred
				// pivot: a 256x128 image gives Rect(0, 0, 256, 128) and pivot (0.5, 0.5).
				if (isAssetBundle && asset != null)
				{
					tempTexture2d = asset.mainAsset as Texture2D;
				}
				else
				{
					tempTexture2d = new Texture2D(1, 1, TextureFormat.ARGB32, false);
					www.LoadImageIntoTexture(tempTexture2d);
				}

				if (tempTexture2d != null)
				{
					tempTexture2d.filterMode = FilterMode.Trilinear;
					tempTexture2d.wrapMode = TextureWrapMode.Clamp;
					obj = SpriteUtil.Create(tempTexture2d, new Rect(0, 0, tempTexture2d.width, tempTexture2d.height), new Vector2(0.5f, 0.5f));
				}

				break;
			case AssetType.AnimationClip:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}
				if (asset != null)
				{
					obj = asset.mainAsset as AnimationClip;
				}
				break;
			case AssetType.Sound:
				if (asset != null)
				{
					obj = asset.mainAsset as AudioClip;
				}
				break;
			}

			//async skeletons are cached in the load callback instead
			if (assetType != AssetType.Skeleton || !item.IsAsync)
			{
				// For every other case completion is signalled here. obj is stored even when it
				// came from the cache, which rewrites the same entry. For a sprite that adds a
				// second count, so a counter at 1 goes to 2 on the hit and 3 here. A sync skeleton
				// is cached with the default hasRef of true.
				CacheData(assetType, isCache, resourceId, obj);
				isDone = true;
			}

			if (asset != null)
			{
				// Unloading with false releases the bundle data but keeps the objects already
				// taken from it, so obj stays valid for the callbacks.
				asset.Unload(false);
			}

			if (www.isDone)
			{
				www.Dispose();
			}

			if (callbackPrefab != null)
			{
				callbackPrefab(obj as GameObject);
			}

			// Async skeleton callbacks come from loadFunc or the cache-hit branch, so this is
			// limited to sync loads to avoid a second call.
			if (!item.IsAsync && callbackSkeleton != null)
			{
				callbackSkeleton(obj as SkeletonDataAsset);
			}

			if (callbackTexture2D != null)
			{
				callbackTexture2D(obj as Texture2D);
			}

			if (callbackSprite != null)
			{
				callbackSprite(obj as Sprite);
			}

			if (callbackAnimationClip != null)
			{
				callbackAnimationClip(obj as AnimationClip);
			}

			if (callbackSound != null)
			{
				callbackSound(obj as AudioClip);
			}

			if (callbackText != null)
			{
				callbackText(obj as TextAsset);
			}
		};
		
		// Handler for the UnityWebRequest-based fetch. It mirrors onComplete, but each case pulls
		// its own content from the request's download handler, so the bundle is read only where a
		// case needs it.
		Action<long, UnityWebRequest> onCompleteWebRequest = (id, www) =>
		{
			AssetBundle asset = null;
			
			var loadFunc = new Action<SkeletonDataAsset>((skeletonDataAsset) =>
			{
				if (skeletonDataAsset != null)
				{
					skeletonDataAsset.Preload();
					Observable.Start(skeletonDataAsset.LoadSkeleton)
						.Timeout(TimeSpan.FromSeconds(_timeOut))
						.ObserveOnMainThread()
						.Subscribe(
							x =>
							{
								obj = VerifyFromCache(assetType, resourceId, hasRef);
								if (obj != null)
								{
									isDone = true;

									if (callbackSkeleton != null)
									{
										callbackSkeleton(obj as SkeletonDataAsset);
									}

									if (skeletonDataAsset != null)
									{
										skeletonDataAsset.Clear();
										Object.DestroyImmediate(skeletonDataAsset, true);
										skeletonDataAsset = null;
									}
									return;
								}
								else
								{
									CacheData(assetType, isCache, resourceId, skeletonDataAsset, hasRef);
									if (callbackSkeleton != null)
									{
										callbackSkeleton(skeletonDataAsset);
									}
								}

								isDone = true;
							},
							e =>
								{
									isDone = true;
									if (callbackSkeleton != null)
									{
										callbackSkeleton(null);
									}
								});
				}
				else
				{
					isDone = true;
					if (callbackSkeleton != null)
					{
						callbackSkeleton(null);
					}
				}
			});

			switch (assetType)
			{
			case AssetType.Text:
				asset = DownloadHandlerAssetBundle.GetContent(www);
				if (asset != null)
				{
					obj = asset.mainAsset as TextAsset;
				}
				break;
			case AssetType.Prefab:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}
				asset = DownloadHandlerAssetBundle.GetContent(www);
				if (asset != null)
				{
					var tempGameObject = asset.mainAsset as GameObject;
					obj = tempGameObject;
				}
				break;
			case AssetType.Skeleton:
				if (isCache && item.IsAsync)
				{
					obj = VerifyFromCache(assetType, resourceId, hasRef);
					if (obj != null)
					{
						isDone = true;

						if (callbackSkeleton != null)
						{
							callbackSkeleton(obj as SkeletonDataAsset);
						}
						break;
					}
				}

				asset = DownloadHandlerAssetBundle.GetContent(www);
				if (asset != null)
				{
					obj = asset.mainAsset as SkeletonDataAsset;
				}

				if (item.IsAsync)
				{
					var skeletonDataAsset = obj as SkeletonDataAsset;
					loadFunc(skeletonDataAsset);

				}
				break;
			case AssetType.Texture2D:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}
                // The texture comes decoded from the texture download handler rather than from a
                // placeholder.
                obj = DownloadHandlerTexture.GetContent(www);
				break;
			case AssetType.Sprite:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}

				Texture2D tempTexture2d = null;
				// The .ab suffix decides whether the request is read as a bundle or as a texture;
				// a bundle without a main Texture2D leaves no sprite.
				if (isAssetBundle)
				{
					asset = DownloadHandlerAssetBundle.GetContent(www);
					tempTexture2d = asset != null ? asset.mainAsset as Texture2D : null;
				}
				else
				{
					tempTexture2d = DownloadHandlerTexture.GetContent(www);
				}

				if (tempTexture2d != null)
				{
					tempTexture2d.filterMode = FilterMode.Trilinear;
					tempTexture2d.wrapMode = TextureWrapMode.Clamp;
					obj = SpriteUtil.Create(tempTexture2d, new Rect(0, 0, tempTexture2d.width, tempTexture2d.height), new Vector2(0.5f, 0.5f));
				}

				break;
			case AssetType.AnimationClip:
				obj = VerifyFromCache(assetType, resourceId, hasRef);
				if (obj != null && isCache)
				{
					break;
				}
				asset = DownloadHandlerAssetBundle.GetContent(www);
				if (asset != null)
				{
					obj = asset.mainAsset as AnimationClip;
				}
				break;
			case AssetType.Sound:
				asset = DownloadHandlerAssetBundle.GetContent(www);
				if (asset != null)
				{
					obj = asset.mainAsset as AudioClip;
				}
				break;
			}

			//async skeletons are cached in the load callback instead
			if (assetType != AssetType.Skeleton || !item.IsAsync)
			{
				CacheData(assetType, isCache, resourceId, obj);
				isDone = true;
			}

			if (asset != null)
			{
				asset.Unload(false);
			}
			
			if (callbackPrefab != null)
			{
				callbackPrefab(obj as GameObject);
			}

			if (!item.IsAsync && callbackSkeleton != null)
			{
				callbackSkeleton(obj as SkeletonDataAsset);
			}

			if (callbackTexture2D != null)
			{
				callbackTexture2D(obj as Texture2D);
			}

			if (callbackSprite != null)
			{
				callbackSprite(obj as Sprite);
			}

			if (callbackAnimationClip != null)
			{
				callbackAnimationClip(obj as AnimationClip);
			}

			if (callbackSound != null)
			{
				callbackSound(obj as AudioClip);
			}

			if (callbackText != null)
			{
				callbackText(obj as TextAsset);
			}
		};

		// Failure answers every supplied callback with null except sprites, which receive an empty
		// Sprite; nothing is cached and the arguments are not read.
		Action<long, Error, string> onError = (a, e, err) =>
		{
			isDone = true;
			if (callbackPrefab != null)
			{
				callbackPrefab(null);
			}

			if (callbackSkeleton != null)
			{
				callbackSkeleton(null);
			}

			if (callbackTexture2D != null)
			{
				callbackTexture2D(null);
			}

			if (callbackSprite != null)
			{
				callbackSprite(new Sprite());
			}

			if (callbackAnimationClip != null)
			{
				callbackAnimationClip(null);
			}
			if (callbackSound != null)
			{
				callbackSound(null);
			}

			if (callbackText != null)
			{
				callbackText(null);
			}
		};

		// With a master record the path's suffix sets isAssetBundle; without one, the id's decimal
		// text names a local resource, and Text requests pass an extra false flag.
		if (item != null)
		{
			var fullPath = PathHelper.GetResourcePath(item);
			// For example a path ending in "icon.ab" marks a bundle, while one ending in ".png" is
			// decoded as an image.
			isAssetBundle = fullPath.EndsWith(".ab");
			
			bool queueMode = item.QueueMode;
			// QueueMode selects the handler pair: false uses the WWW-based onComplete, true uses
			// the UnityWebRequest-based handler with two extra true flags.
			if (!queueMode)
			{
				WWWService.FetchResource(item, onComplete, onError);
			}
			else
			{
				WWWService.FetchResource(item, onCompleteWebRequest, onError,true, true);
			}
		}
		else
		{
			if (assetType == AssetType.Text)
			{
				WWWService.FetchLocalResource(resourceId.ToString(), onComplete, onError, false);
			}
			else
			{
				WWWService.FetchLocalResource(resourceId.ToString(), onComplete, onError);
			}
		}

		// The coroutine stays alive until a handler finishes, which for async skeletons means
		// after LoadSkeleton returns or the timeout fires.
		while (!isDone)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Does nothing when isCache is false. Most types overwrite the entry, but a skeleton keeps its
	/// first stored asset. Its counter starts at 1 with hasRef or 0 without, and otherwise gains 1
	/// per hasRef call. A sprite counter always gains 1, for example 0 to 1 on the first write.
	/// </summary>
	private void CacheData(AssetType assetType, bool isCache, long resourceId, object obj, bool hasRef = true)
	{
		if (isCache)
		{
			int tempPointer = 0;
			switch (assetType)
			{
			case AssetType.Text:
				if (!dictCacheText.ContainsKey(resourceId))
				{
					dictCacheText.Add(resourceId, obj as TextAsset);
				}
				else
				{
					dictCacheText[resourceId] = obj as TextAsset;
				}
				break;
			case AssetType.Prefab:
				if (!dictCachePrefab.ContainsKey(resourceId))
				{
					dictCachePrefab.Add(resourceId, obj as GameObject);
				}
				else
				{
					dictCachePrefab[resourceId] = obj as GameObject;
				}
				break;
			case AssetType.Skeleton:
				if (!dictCacheSkeleton.ContainsKey(resourceId))
				{
					dictCacheSkeleton.Add(resourceId, obj as SkeletonDataAsset);
				}

				tempPointer = 0;
				if (!dictSkeletonPointer.TryGetValue(resourceId, out tempPointer))
				{
					if (hasRef)
					{
						tempPointer += 1;
					}
					dictSkeletonPointer.Add(resourceId, tempPointer);
				}
				else
				{
					if (hasRef)
					{
						tempPointer += 1;
					}
					dictSkeletonPointer[resourceId] = tempPointer;
				}
				break;
			case AssetType.Texture2D:
				if (!dictCacheTexture2d.ContainsKey(resourceId))
				{
					dictCacheTexture2d.Add(resourceId, obj as Texture2D);
				}
				else
				{
					dictCacheTexture2d[resourceId] = obj as Texture2D;
				}
				break;
			case AssetType.Sprite:
				if (!dictCacheSprite.ContainsKey(resourceId))
				{
					dictCacheSprite.Add(resourceId, obj as Sprite);
				}
				else
				{
					dictCacheSprite[resourceId] = obj as Sprite;
				}
				
				tempPointer = 0;
				if (!dictSpritePointer.TryGetValue(resourceId, out tempPointer))
				{
					tempPointer += 1;
					dictSpritePointer.Add(resourceId, tempPointer);
				}
				else
				{
					tempPointer += 1;
					dictSpritePointer[resourceId] = tempPointer;
				}
				break;
			case AssetType.AnimationClip:
				if (!dictCacheAnimationClip.ContainsKey(resourceId))
				{
					dictCacheAnimationClip.Add(resourceId, obj as AnimationClip);
				}
				else
				{
					dictCacheAnimationClip[resourceId] = obj as AnimationClip;
				}
				break;
			case AssetType.AudioClip:
				if (!dictCacheAudioClip.ContainsKey(resourceId))
				{
					dictCacheAudioClip.Add(resourceId, obj as AudioClip);
				}
				else
				{
					dictCacheAudioClip[resourceId] = obj as AudioClip;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Returns the cached object or null. A null entry therefore reads as a miss. A skeleton hit
	/// with hasRef adds one reference if a counter exists, and a sprite hit always adds one, so
	/// callers that only peek still raise the counts.
	/// </summary>
	private object VerifyFromCache(AssetType assetType, long resourceId, bool hasRef = true)
	{
		object obj = null;

		int tempPointer = 0;
		switch (assetType)
		{
		case AssetType.Text:
			if (dictCacheText.ContainsKey(resourceId))
			{
				obj = dictCacheText[resourceId];
			}
			break;
		case AssetType.Prefab:
			if (dictCachePrefab.ContainsKey(resourceId))
			{
				obj = dictCachePrefab[resourceId];
			}
			break;
		case AssetType.Skeleton:
			if (dictCacheSkeleton.ContainsKey(resourceId))
			{
				obj = dictCacheSkeleton[resourceId];
				tempPointer = 0;
				if (dictSkeletonPointer.TryGetValue(resourceId, out tempPointer))
				{
					//increase pointer
					if (hasRef)
					{
						tempPointer += 1;
					}
					dictSkeletonPointer[resourceId] = tempPointer;
				}
			}
			break;
		case AssetType.Texture2D:
			if (dictCacheTexture2d.ContainsKey(resourceId))
			{
				obj = dictCacheTexture2d[resourceId];
			}
			break;
		case AssetType.Sprite:
			if (dictCacheSprite.ContainsKey(resourceId))
			{
				obj = dictCacheSprite[resourceId];
				
				tempPointer = 0;
				if (dictSpritePointer.TryGetValue(resourceId, out tempPointer))
				{
					//increase pointer
					tempPointer += 1;
					dictSpritePointer[resourceId] = tempPointer;
				}
			}
			break;
		case AssetType.AnimationClip:
			if (dictCacheAnimationClip.ContainsKey(resourceId))
			{
				obj = dictCacheAnimationClip[resourceId];
			}
			break;
		case AssetType.AudioClip:
			if (dictCacheAudioClip.ContainsKey(resourceId))
			{
				obj = dictCacheAudioClip[resourceId];
			}
			break;
		}

		return obj;
	}

	/// <summary>
	/// Releases through other managers instead of this class's dictionaries: Spine atlas materials
	/// first, then AssetManager's cache and cached sounds. Only after those references are dropped
	/// can UnloadUnusedAssets and the garbage collection reclaim the memory.
	/// </summary>
	public void DestroyCacheAllStronger()
	{
		//release skeleton atlas materials
		Singleton<SpineRuntimeManager>.Instance.RemoveSkeletons();
		
		AssetManager.Instance.ClearCache();
		
		// Release every sound
		AudioManager.Instance.ClearCacheSound();
	
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	
	
		Debug.Log("<color=green>Destroy Cache All Stronger</color>");
	}

	/// <summary>
	/// Clears this class's prefab, skeleton, texture, sprite and animation caches, then
	/// SkillDependency's assets; text and audio caches have their own methods and are left alone.
	/// </summary>
	public void DestroyCacheAll()
	{
		DestroyCachePrefab();
		DestroyCacheSkeleton();
		DestroyCacheTexture2D();
		DestroyCacheSprite();
		DestroyCacheAnimationClip();

		Singleton<SkillDependency>.Instance.DestroyAsset();
	}

	/// <summary>
	/// DestroyImmediate with allowDestroyingAssets true destroys the asset objects themselves, so
	/// any reference still held to a cached prefab becomes a destroyed object.
	/// </summary>
	public void DestroyCachePrefab()
	{
		foreach (KeyValuePair<long, GameObject> pair in dictCachePrefab)
		{
			GameObject go = pair.Value;

			if (go != null)
			{
				Object.DestroyImmediate(go, true);
				go = null;
			}
		}
		dictCachePrefab.Clear();
	}
	
	public void DestroyPrefabById(long id)
	{
		AssetManager.Instance.UnloadPrefab(id);
	}

	/// <summary>
	/// The texture behind each sprite is destroyed along with it, and the counters are cleared too,
	/// so the next load of an id counts from 1 again.
	/// </summary>
	public void DestroyCacheSprite()
	{
		foreach (KeyValuePair<long, Sprite> pair in dictCacheSprite)
		{
			Sprite sprite = pair.Value;

			if (sprite != null)
			{
				Object.DestroyImmediate(sprite.texture, true);
				Object.DestroyImmediate(sprite, true);
				sprite = null;
			}
		}

		dictCacheSprite.Clear();
		dictSpritePointer.Clear();
	}

	public void DestroySpriteById(long id, bool forceClear = false)
	{
		AssetManager.Instance.UnloadSprite(id);
	}

	public void DestroyCacheTexture2D()
	{
		foreach (KeyValuePair<long, Texture2D> pair in dictCacheTexture2d)
		{
			Texture2D texture2d = pair.Value;

			if (texture2d != null)
			{
				Object.DestroyImmediate(texture2d, true);
				texture2d = null;
			}
		}

		dictCacheTexture2d.Clear();
	}

	/// <summary>
	/// Removes one cached texture; an id that is not cached is ignored.
	/// </summary>
	public void DestroyTexture2DById(long id)
	{
		if (dictCacheTexture2d.ContainsKey(id))
		{
			Texture2D texture2d = dictCacheTexture2d[id];

			Object.DestroyImmediate(texture2d, true);
			texture2d = null;
            
			dictCacheTexture2d.Remove(id);
		}
	}

	public void DestroyCacheSkeleton()
	{
		// The keys are copied first because ForceDestroySkeletonByID removes entries from
		// dictCacheSkeleton, which a foreach over its Keys would not allow.
		var listkey = dictCacheSkeleton.Keys.ToList();
		for (int i = 0; i < listkey.Count; i++)
		{
			ForceDestroySkeletonByID(listkey[i]);
		}
	}

	/// <summary>
	/// Tears down from the inside out. For each atlas it destroys the materials' main textures and
	/// the materials, disposes the parsed atlas and destroys its atlas file. Then it destroys the
	/// skeleton JSON, disposes the data asset and destroys it.
	/// </summary>
	private void DestroySkeletonByAsset(SkeletonDataAsset dataAsset)
	{
		if (dataAsset != null)
		{
			foreach (var atlasAsset in dataAsset.atlasAssets)
			{
				foreach (var mat in atlasAsset.materials)
				{
					Object.DestroyImmediate(mat.mainTexture, true);
					Object.DestroyImmediate(mat, true);
				}

				if (atlasAsset.GetAtlas() != null)
				{
					atlasAsset.GetAtlas().Dispose();
				}
				Object.DestroyImmediate(atlasAsset.atlasFile, true);
			}
			Object.DestroyImmediate(dataAsset.skeletonJSON, true);

			dataAsset.Dispose();
			Object.DestroyImmediate(dataAsset, true);
			dataAsset = null;
		}
	}

	
	/// <summary>
	/// Force destroy skeleton by ID.
	/// </summary>
	/// <param name="skeletonId">Skeleton identifier.</param>
	public void ForceDestroySkeletonByID(long skeletonId)
	{
		// Reference counts are ignored here. An id on the keep-list whose counter exists is kept
		// with its counter reset to 1. Anything else is destroyed: a counter of 3 outside the list
		// is removed anyway, and a listed id with no counter entry leaves tempPointer at 0 and is
		// destroyed too.
		int tempPointer = 0;
		
		if (dontClearSkeletons.Contains(skeletonId))
		{
			if (dictSkeletonPointer.ContainsKey(skeletonId))
			{
				dictSkeletonPointer[skeletonId] = 1;
				tempPointer = 1;
			}
		}
		
		if (tempPointer <= 0)
		{
			if (dictSkeletonPointer.ContainsKey(skeletonId))
			{
				dictSkeletonPointer.Remove(skeletonId);
			}

			if (dictCacheSkeleton.ContainsKey(skeletonId))
			{
				var dataAsset = dictCacheSkeleton[skeletonId];

				DestroySkeletonByAsset(dataAsset);

				dictCacheSkeleton.Remove(skeletonId);
			}
		}
		
	}
	/// <summary>
	/// Destroy skeleton by identifier.
	/// </summary>
	/// <param name="skeletonId">Skeleton identifier.</param>
	public void DestroySkeletonById(long skeletonId, long referenceId)
	{
		// Unloading is delegated to AssetManager with both the skeleton id and the reference id.
		AssetManager.Instance.UnloadSkeleton(skeletonId, referenceId);
	}

	/// <summary>
	/// The answer comes from AssetManager's reference tracking, not from dictSkeletonPointer.
	/// </summary>
	public bool IsReferenceSkeleton(long skeletonId)
	{
		return AssetManager.Instance.IsSkeletonHasReferences(skeletonId);
	}

	/// <summary>
	/// Determines if is twice reference skeleton the specified skeletonId.
	/// </summary>
	/// <returns><c>true</c> if is twice reference skeleton the specified skeletonId; otherwise, <c>false</c>.</returns>
	/// <param name="skeletonId">Skeleton identifier.</param>
	public bool IsTwiceReferenceSkeleton(long skeletonId)
	{
		// True when the local counter is at least 2: a counter of 2 becomes 1 and returns true, 1
		// becomes 0 and returns false, and a missing id reads as 0, then -1, and returns false.
		int tempPointer = 0;
		dictSkeletonPointer.TryGetValue(skeletonId, out tempPointer);

		tempPointer--;
		
		if (tempPointer > 0)
		{
			return true;
		}

		return false;
	}

	public void DestroyCacheText()
	{
		foreach (KeyValuePair<long, TextAsset> pair in dictCacheText)
		{
			TextAsset txt = pair.Value;

			if (txt != null)
			{
				Object.DestroyImmediate(txt, true);
				txt = null;
			}
		}
		dictCacheText.Clear();
	}

	public void DestroyCacheAnimationClip()
	{
		foreach (KeyValuePair<long, AnimationClip> pair in dictCacheAnimationClip)
		{
			AnimationClip anim = pair.Value;

			if (anim != null)
			{
				Object.DestroyImmediate(anim, true);
				anim = null;
			}
		}
		dictCacheAnimationClip.Clear();
	}

	public void DestroyCacheAudioClip()
	{
		foreach (KeyValuePair<long, AudioClip> pair in dictCacheAudioClip)
		{
			AudioClip anim = pair.Value;

			if (anim != null)
			{
				Object.DestroyImmediate(anim, true);
				anim = null;
			}
		}

		dictCacheAudioClip.Clear();
	}

	/// <summary>
	/// Add don't clear skeleton id list.
	/// </summary>
	/// <param name="idList">Identifier list.</param>
	public void AddDontClearSkeletons(List<long> idList)
	{
		// Goes to AssetManager's skip list, not to the local dontClearSkeletons used by
		// ForceDestroySkeletonByID.
		AssetManager.Instance.AddSkipSkeletons(idList);
	}

	public void AddDontClearSkeleton(long id)
	{
		// Duplicates are ignored, so a single removal takes the id off the list.
		if (!dontClearSkeletons.Contains(id))
		{
			dontClearSkeletons.Add(id);
		}
	}

	/// <summary>
	/// Removes the dont clear skeletons id list.
	/// </summary>
	/// <param name="idList">Identifier list.</param>
	public void RemoveDontClearSkeletons(List<long> idList)
	{
		// Protection is lifted before the unload attempt, so the listed skeletons are no longer
		// skipped when it runs.
		AssetManager.Instance.RemoveSkipSkeletons(idList);
		AssetManager.Instance.TryUnloadSkeletons(idList);
	}

	public void RemoveDontClearSkeletons()
	{
		// The parameterless form hands the whole skip list to AssetManager to unload.
		AssetManager.Instance.UnloadSkipSkeletons();
	}

	public bool IsExistDontClearSkeletons(long id)
	{
		return dontClearSkeletons.Contains(id);
	}

	public void RemoveDontClearSkeleton(long id)
	{
		if (dontClearSkeletons.Contains(id))
		{
			// The id is removed first so the forced destroy no longer keeps it; the skeleton is
			// destroyed whatever its count.
			dontClearSkeletons.Remove(id);
			ForceDestroySkeletonByID(id);
		}
	}

	public void LoadSpriteCoroutine(long resourceId, Action<Sprite> callBack)
	{
		// AssetManager delays the sprite load by one frame before loading it.
		AssetManager.Instance.LoadSpriteAfterOneFrame(resourceId, callBack);
	}

	public void LoadSpriteCoroutineWithoutCache(long resourceId, Action<Sprite> callBack)
	{
		AssetManager.Instance.LoadSpriteAfterOneFrameWithoutCache(resourceId, callBack);
	}

	/// <summary>
	/// Waits one frame, then loads. The two-argument LoadSprite call binds to the public overload
	/// because the private one needs a bool second, so both branches go through AssetManager.
	/// </summary>
	IEnumerator WaitLoadSpriteCoroutine(long resourceId, bool isCache, Action<Sprite> callBack)
	{
		yield return null;
		if(isCache)
			LoadSprite(resourceId, callBack);
		else
			LoadSpriteWithoutCache(resourceId, callBack);
	}
}
