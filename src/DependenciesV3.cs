/*
 * Loads skill prefabs from asset bundles one skill at a time, and caches both the bundles and the
 * prefabs by resource id. LoadSkillAsset either answers at once from the prefab cache or queues
 * the skill with its dependency resources and its callback. Update then drives processUpdate,
 * which fetches each missing bundle for the current skill and loads one asset per bundle through
 * getRequestBundle. When nothing is pending, processUpdate hands the parent's prefab, or null, to
 * the callback. The in-flight map dicWWWQueueLoad and the counter requestBundle together decide
 * when a skill is finished, and DestroyAsset resets all shared state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A queued skill: the resource whose prefab is wanted and the dependency resources whose bundles
/// are loaded alongside it.
/// </summary>
public class SkillData
{
	public MasterResource parentRes;
	public MasterResource[] listChildRes;

	public SkillData(MasterResource _parentRes, MasterResource[] _listChildRes)
	{
		parentRes = _parentRes;
		listChildRes = _listChildRes;
	}
}

/// <summary>
/// One bundle fetch in flight; the fetch callbacks set isDone, and processUpdate sweeps the entry
/// out on its next pass.
/// </summary>
public class DataQueueLoad
{
	public long resId;

	public string assetName;

	public bool isDone;

	public DataQueueLoad(long _resId, string _assetName, bool _isDone)
	{
		resId = _resId;
		assetName = _assetName;
		isDone = _isDone;
	}
}

public class DependenciesV3 : Singleton<DependenciesV3>
{
	/// <summary>
	/// Prefab cache by resource id; the first prefab loaded for an id is kept and later ones are
	/// not stored.
	/// </summary>
	private Dictionary<long, GameObject> skillLoaded = new Dictionary<long, GameObject>();

	/// <summary>
	/// Bundle cache by resource id; a cached bundle is not fetched again and goes straight to an
	/// asset load.
	/// </summary>
	private Dictionary<long, AssetBundle> skillBundleLoaded = new Dictionary<long, AssetBundle>();

	/// <summary>
	/// Skills waiting to load, keyed by parent id; only one is worked on at a time, and it stays
	/// here until its callback has run.
	/// </summary>
	private Dictionary<long, SkillData> dicQueueLoad = new Dictionary<long, SkillData>();

	/// <summary>
	/// Fetches still in flight for the current skill; the skill cannot finish while this holds any
	/// entry.
	/// </summary>
	private Dictionary<long, DataQueueLoad> dicWWWQueueLoad = new Dictionary<long, DataQueueLoad>();

	/// <summary>
	/// One callback per skill id; a second request for an id that is already waiting keeps the
	/// first callback.
	/// </summary>
	private Dictionary<long, global::System.Action<GameObject>> callBack = new Dictionary<long, global::System.Action<GameObject>>();

	private MasterResource c_item;

	/// <summary>
	/// True while no skill is being worked on; processUpdate clears it when it starts a skill and
	/// sets it again once that skill is answered.
	/// </summary>
	private bool isStartLoading = true;

	private KeyValuePair<long, SkillData> globalSkillData;

	/// <summary>
	/// Ids of finished fetches are gathered here first, because the dictionary cannot be changed
	/// while it is being enumerated.
	/// </summary>
	private List<long> keysToRemove = new List<long>();

	/// <summary>
	/// Assets loaded for the current skill by id, with null for failed fetches; emptied after each
	/// skill.
	/// </summary>
	private Dictionary<long, GameObject> curAction = new Dictionary<long, GameObject>();

	/// <summary>
	/// Number of asset loads started but not yet completed; a skill finishes only when this is back
	/// to zero.
	/// </summary>
	private int requestBundle;

	/// <summary>
	/// A resource with an empty DependencyList is ignored and its callback is never invoked. A
	/// cached prefab is passed back synchronously; otherwise the request is queued and answered
	/// later from Update.
	/// </summary>
	public void LoadSkillAsset(MasterResource item, global::System.Action<GameObject> loadComplete)
	{
		GameObject value = null;
		int count = item.DependencyList.Count;
		if (count > 0)
		{
			if (!skillLoaded.ContainsKey(item.Id))
			{
				MasterResource[] array = new MasterResource[count];
				for (int i = 0; i < count; i++)
				{
					c_item = DataService<long, MasterData>.Instance.Get<MasterResource>(item.DependencyList[i].Id);
					array[i] = c_item;
				}
				SkillData value2 = new SkillData(item, array);
				if (!dicQueueLoad.ContainsKey(item.Id))
				{
					dicQueueLoad.Add(item.Id, value2);
				}
				if (!callBack.ContainsKey(item.Id) && !skillBundleLoaded.ContainsKey(item.Id))
				{
					callBack.Add(item.Id, loadComplete);
				}
			}
			else if (skillLoaded.TryGetValue(item.Id, out value))
			{
				loadComplete(value);
			}
		}
	}

	/// <summary>
	/// Unity calls this each frame, and all progress on the queue happens here.
	/// </summary>
	private void Update()
	{
		if (dicQueueLoad == null || dicWWWQueueLoad == null)
		{
			return;
		}
		processUpdate();
	}

	/// <summary>
	/// Example: a skill has two dependencies and one of their bundles is cached. requestBundle goes
	/// to 1 at once, while the other dependency and the parent enter dicWWWQueueLoad. Each
	/// successful fetch adds 1 more, and the callback runs only after both entries are swept and
	/// all three asset loads have brought the counter back to 0.
	/// </summary>
	private void processUpdate()
	{
		// Called once per fetched bundle, for dependencies and for the parent alike; each call for
		// a queued id adds one pending asset load to requestBundle.
		global::System.Action<long, WWW> loadDone = delegate(long id, WWW www)
		{
			AssetBundle assetBundle = www.assetBundle;
			if (PathHelper.MasterResourceExists(id))
			{
				www.Dispose();
			}
			if (!skillBundleLoaded.ContainsKey(id))
			{
				skillBundleLoaded.Add(id, assetBundle);
			}
			if (dicWWWQueueLoad.ContainsKey(id))
			{
				requestBundle++;
				DataQueueLoad dataQueueLoad = dicWWWQueueLoad[id];
				StartCoroutine(getRequestBundle(id, dataQueueLoad.assetName, assetBundle));
				dataQueueLoad.isDone = true;
			}
		};
		// A failed fetch records null for its id and is marked done so the skill can still finish;
		// no asset load is started for it.
		global::System.Action<long, Error, string> onError = delegate(long id, Error error, string msg)
		{
			DataQueueLoad dataQueueLoad = dicWWWQueueLoad[id];
			curAction.Add(id, null);
			dataQueueLoad.isDone = true;
		};
		// Starts the next skill only when idle; dependencies are requested before the parent.
		if (dicQueueLoad.Count > 0 && isStartLoading)
		{
			isStartLoading = false;
			globalSkillData = dicQueueLoad.First();
			MasterResource[] listChildRes = globalSkillData.Value.listChildRes;
			foreach (MasterResource masterResource in listChildRes)
			{
				if (skillBundleLoaded.ContainsKey(masterResource.Id))
				{
					AssetBundle assetBundle = skillBundleLoaded[masterResource.Id];
					requestBundle++;
					StartCoroutine(getRequestBundle(masterResource.Id, masterResource.Name, assetBundle));
				}
				else
				{
					WWWService.FetchResource(masterResource, loadDone, onError, true);
					DataQueueLoad value = new DataQueueLoad(masterResource.Id, masterResource.Name, false);
					if (!dicWWWQueueLoad.ContainsKey(masterResource.Id))
					{
						dicWWWQueueLoad.Add(masterResource.Id, value);
					}
				}
			}
			WWWService.FetchResource(globalSkillData.Value.parentRes, loadDone, onError, true);
			DataQueueLoad value2 = new DataQueueLoad(globalSkillData.Key, globalSkillData.Value.parentRes.Name, false);
			if (!dicWWWQueueLoad.ContainsKey(globalSkillData.Key))
			{
				dicWWWQueueLoad.Add(globalSkillData.Key, value2);
			}
		}
		foreach (KeyValuePair<long, DataQueueLoad> item in dicWWWQueueLoad)
		{
			if (item.Value.isDone)
			{
				keysToRemove.Add(item.Value.resId);
			}
		}
		foreach (long item2 in keysToRemove)
		{
			if (dicWWWQueueLoad.ContainsKey(item2))
			{
				dicWWWQueueLoad.Remove(item2);
			}
		}
		// Waits while any fetch or asset load is outstanding, and also when idle with nothing
		// started.
		if (dicWWWQueueLoad.Count != 0 || isStartLoading || requestBundle != 0)
		{
			return;
		}
		OnClearDicWWWQueueLoad();
		if (curAction.Count > 0)
		{
			// The prefab stored under the parent skill id, or null when it has none, goes to the
			// parent's callback; dependency prefabs are dropped by Clear.
			GameObject prefab;
			curAction.TryGetValue(globalSkillData.Key, out prefab);
			if (callBack.ContainsKey(globalSkillData.Key))
			{
				global::System.Action<GameObject> action = callBack[globalSkillData.Key];
				callBack.Remove(globalSkillData.Key);
				GameUtil.FixMaterialShader(prefab, true);
				action(prefab);
			}
			if (dicQueueLoad.ContainsKey(globalSkillData.Key))
			{
				dicQueueLoad.Remove(globalSkillData.Key);
			}
			curAction.Clear();
		}
		else
		{
			// Reached when no fetch failed and no load produced a GameObject; the parent's
			// callback gets null.
			if (dicQueueLoad.ContainsKey(globalSkillData.Value.parentRes.Id))
			{
				dicQueueLoad.Remove(globalSkillData.Value.parentRes.Id);
			}
			global::System.Action<GameObject> action2 = callBack[globalSkillData.Value.parentRes.Id];
			callBack.Remove(globalSkillData.Value.parentRes.Id);
			action2(null);
		}
		// Back to idle, so the next call can take the next queued skill.
		isStartLoading = true;
	}


	/// <summary>
	/// Loads the asset with the resource's name from the bundle asynchronously. The counter drops
	/// whether or not a GameObject comes back, and only GameObject assets are cached and recorded
	/// for the current skill.
	/// </summary>
	private IEnumerator getRequestBundle(long id, string name, AssetBundle bundle)
	{
		AssetBundleRequest request = bundle.LoadAssetAsync(name);
		yield return request;
		requestBundle--;
		if (request.asset != null && request.asset.GetType() == typeof(GameObject))
		{
			GameObject prefab = request.asset as GameObject;
			if (!skillLoaded.ContainsKey(id))
			{
				skillLoaded.Add(id, prefab);
			}
			curAction.Add(id, prefab);
		}
	}

	/// <summary>
	/// Unloads every cached bundle together with the objects loaded from it and destroys cached
	/// prefabs. It then drops all queues and stored callbacks without invoking them and returns to
	/// idle.
	/// </summary>
	public void DestroyAsset()
	{
		foreach (KeyValuePair<long, AssetBundle> item in skillBundleLoaded)
		{
			item.Value.Unload(true);
		}
		foreach (KeyValuePair<long, GameObject> item2 in skillLoaded)
		{
			Object.Destroy(item2.Value);
		}
		OnClearDicWWWQueueLoad();
		skillBundleLoaded.Clear();
		skillLoaded.Clear();
		callBack.Clear();
		dicQueueLoad.Clear();
		keysToRemove.Clear();
		curAction.Clear();
		c_item = null;
		StopAllCoroutines();
		requestBundle = 0;
		isStartLoading = true;
	}

	private void OnClearDicWWWQueueLoad()
	{
		dicWWWQueueLoad.Clear();
	}
}
