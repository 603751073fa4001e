/*
 * Static helpers for Unity objects: rebinding material shaders by name, deactivating and
 * destroying objects with optional texture unloading, unloading textures from particle and Spine
 * skeleton renderers, and spreading work over a list across frames. The methods do not depend on
 * each other, except that ClearSkeletonTexture ends by calling DestroyObj, and ProcessListAsync
 * hands its coroutine to the UniRx main-thread dispatcher.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public static class GameUtil
{
	/// <summary>
	/// Replaces each material's shader with the one Shader.Find returns for the same name, across
	/// all renderers and particle systems in the hierarchy, inactive ones included. With
	/// useSharedMaterial true the shared materials themselves change, which affects every object
	/// using them; with false, Unity's materials property works on per-renderer instances. A null
	/// object does nothing.
	/// </summary>
	public static void FixMaterialShader(GameObject obj, bool useSharedMaterial = false)
	{
		if (obj == null)
		{
			return;
		}
		var renders = obj.GetComponentsInChildren<Renderer>(true);
		foreach (var t in renders)
		{
			if (useSharedMaterial)
			{
				if (t.sharedMaterials == null) continue;
				for (var k = 0; k < t.sharedMaterials.Length; k++)
				{
					var shared = t.sharedMaterials[k];
					if (shared != null)
					{
						shared.shader = Shader.Find(shared.shader.name);
					}
				}
			}
			else
			{
				if (t.materials == null) continue;
				for (var j = 0; j < t.materials.Length; j++)
				{
					var mat = t.materials[j];
					if (mat != null)
					{
						mat.shader = Shader.Find(mat.shader.name);
					}
				}
			}
		}
		// Particle systems are handled again through their own Renderer, using its single
		// material.
		var listComp = obj.GetComponentsInChildren<ParticleSystem>(true);
		foreach (var t in listComp)
		{
			if (useSharedMaterial)
			{
				if (t.GetComponent<Renderer>() == null) continue;
				var shared = t.GetComponent<Renderer>().sharedMaterial;
				if (shared != null)
				{
					shared.shader = Shader.Find(shared.shader.name);
				}
			}
			else
			{
				var mat = t.GetComponent<Renderer>().material;
				if (mat != null)
				{
					mat.shader = Shader.Find(mat.shader.name);
				}
			}
		}
	}

	/// <summary>
	/// Any Object is destroyed after delay seconds, and a GameObject is first deactivated. Textures
	/// are unloaded only when forceUnloadResource is true, so with the defaults clearImage and
	/// clearSprite change nothing: DestroyObj(go) just hides and destroys go.
	/// </summary>
	public static void DestroyObj(Object obj, bool clearImage = true, bool clearSprite = true, bool forceUnloadResource = false, float delay = 0f)
	{
		if (obj != null && obj is GameObject)
		{
			var gameObj = (GameObject)obj;
			if (gameObj)
			{
				gameObj.SetActive(false);
			}
			try
			{
				if (clearImage)
				{
					var imgs = gameObj.GetComponentsInChildren<Image>(true);
					if (imgs != null)
					{
						for (int i = 0, c = imgs.Length; i < c; i++)
						{
							Image img = imgs[i];
							if (img != null && img.sprite != null && img.sprite.texture != null)
							{
								string textureName = img.sprite.texture.name;
								// Textures with an empty name, or whose name contains the atlas
								// marker, stay loaded; the sprite reference is cleared only when
								// its texture was unloaded.
								if (forceUnloadResource && !textureName.Equals(string.Empty) && !textureName.Contains("SpriteAtlasTexture"))
								{
									Resources.UnloadAsset(img.sprite.texture);
									img.sprite = null;
								}
							}
						}
					}
				}
				if (clearSprite)
				{
					var sprites = gameObj.GetComponentsInChildren<SpriteRenderer>(true);
					if (sprites != null)
					{
						for (int j = 0, c = sprites.Length; j < c; j++)
						{
							SpriteRenderer sprite = sprites[j];
							if (sprite != null && sprite.sprite != null && sprite.sprite.texture != null)
							{
								string textureName = sprite.sprite.texture.name;
								if (forceUnloadResource && !textureName.Equals(string.Empty) && !textureName.Contains("SpriteAtlasTexture"))
								{
									Resources.UnloadAsset(sprite.sprite.texture);
									sprite.sprite = null;
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Errors while unloading are logged and swallowed, so the object is still
				// destroyed below.
				Debug.LogException(new System.Exception("DestroyObj UI " + ex));
			}
		}
		Object.Destroy(obj, delay);
	}

	/// <summary>
	/// Unloads the main texture of each particle system's renderer material in the hierarchy. obj
	/// is cast to GameObject, and each particle system is expected to have a Renderer.
	/// </summary>
	public static void UnloadParticlesTexture(Object obj)
	{
		if (obj == null)
		{
			return;
		}
		{
			var listComp = ((GameObject)obj).GetComponentsInChildren<ParticleSystem>(true);
			if (listComp != null)
			{
				for (var i = 0; i < listComp.Length; ++i)
				{
					var par = listComp[i];
					var mat = par.GetComponent<Renderer>().material;
					if (mat != null)
					{
						Resources.UnloadAsset(mat.mainTexture);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unload Image
	/// </summary>
	public static void UnloadResource(Texture2D tex)
	{
		Resources.UnloadAsset(tex);
	}

	/// <summary>
	/// Destroy Object With Delay
	/// </summary>
	public static void DestroyDelay(GameObject go, float delay = 0.01f)
	{
		Object.Destroy(go, delay);
		go = null;
	}

	/// <summary>
	/// Destroy Object Immediate
	/// </summary>
	public static void DestroyImmediate(GameObject go, bool isDestroyAsset = true)
	{
		// isDestroyAsset is passed as Unity's flag that allows destroying assets.
		Object.DestroyImmediate(go, isDestroyAsset);
		go = null;
	}

	public static void LoadResourcePrefabAsync(string path, out GameObject prefab)
	{
		prefab = null;
	}
	/// <summary>
	/// Unloads the main texture of each material on the object's own MeshRenderer, not on its
	/// children. By default it then destroys the object through DestroyObj with its default flags.
	/// </summary>
	public static void ClearSkeletonTexture(GameObject go, bool isDestroy = true)
	{
		if (go == null)
		{
			return;
		}
		{
			var materials = go.GetComponent<MeshRenderer>().materials;
			for (var i = 0; i < materials.Length; i++)
			{
				Resources.UnloadAsset(go.GetComponent<MeshRenderer>().materials[i].mainTexture);
			}
		}
		if (isDestroy)
		{
			DestroyObj(go);
		}
	}

	/// <summary>
	/// Works like ClearSkeletonTexture but for every SkeletonAnimation in the hierarchy, inactive
	/// ones included, and destroys nothing.
	/// </summary>
	public static void ClearSkeletonsTexture(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		var skeletonAnimations = go.GetComponentsInChildren<SkeletonAnimation>(true);
		if (skeletonAnimations != null)
		{
			for (int i = 0, c = skeletonAnimations.Length; i < c; i++)
			{
				SkeletonAnimation skel = skeletonAnimations[i];
				if (skel != null)
				{
					var materials = skel.GetComponent<MeshRenderer>().materials;
					for (int k = 0; k < materials.Length; k++)
					{
						Resources.UnloadAsset(materials[k].mainTexture);
					}
				}
			}
		}


	}
	
	/// <summary>
	/// Runs itemAction over the list in batches of itemInFrame items per frame on the UniRx
	/// main-thread dispatcher, then calls onSuccess.
	/// </summary>
	public static void ProcessListAsync<T>(List<T> list, int itemInFrame, System.Action<T> itemAction,
        System.Action onSuccess = null)
    {
        MainThreadDispatcher.StartCoroutine(ProcessListAsyncCo(list, itemInFrame, itemAction, onSuccess));
    }

    private static IEnumerator ProcessListAsyncCo<T>(List<T> list, int itemInFrame, System.Action<T> itemAction,
        System.Action onSuccess = null)
    {
        // The count is read once, so items added later are not processed. For example, 5 items
        // with itemInFrame 2 are handled 2, 2, 1 over three frames, and onSuccess runs on the next
        // frame. An empty list calls onSuccess without waiting a frame, and an itemInFrame of 0 or
        // less never advances index, so the loop yields forever.
        int total = list.Count;
        int index = 0;
        while (index < total)
        {
            int max = 0;
            while (max < itemInFrame)
            {
                if (index < total)
                {
                    itemAction.Invoke(list[index]);
                    index++;
                }
                max++;
            }

            yield return null;
        }

        if (onSuccess != null)
        {
            onSuccess.Invoke();
        }
    }
}
