/*
 * Loads textures and sprites from local files or asset bundles by file name through WWW
 * coroutines, and keeps each result in a per-name cache. A public load method first checks its
 * cache and calls the callback at once on a hit. On a miss it starts a coroutine, and the callback
 * runs only after the download finishes. The destroy and clear methods are the only code that
 * releases cached objects, so callers must use them when they are done with a name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StreamingTextureManager : Singleton<StreamingTextureManager> {

    public static string PREFIX = "BUILD-IN";

    Dictionary<string, Texture2D> dictCache = new Dictionary<string, Texture2D>();//キャッシュ
    Dictionary<string, Sprite> dictCacheSprite = new Dictionary<string, Sprite>();//キャッシュ

    /// <summary>
    /// On a cache hit the callback runs synchronously. On a miss it runs after the coroutine's
    /// download, possibly several frames later. On a download error it is never called.
    /// </summary>
    public void LoadStreamingAssetToTexture(string fileName, Action<Texture2D> action, bool isAssetBundle = false) {
        if (dictCache.TryGetValue(fileName, out Texture2D result)) {
            if (action != null) {
                action(result);
            }
        } else {
            try {
                // isAssetBundle is passed explicitly, so this method's default of false wins over
                // the coroutine's default of true.
                StartCoroutine(LoadTextureByName(fileName, action, isAssetBundle));
            } catch {
                Debug.LogError(fileName);
            }
        }
    }
    public void LoadStreamingAssetToSprite(string fileName, Action<Sprite> action, bool isAssetBundle = false) {
        if (dictCacheSprite.TryGetValue(fileName, out Sprite result)) {
            if (action != null) {
                action(result);
            }
        } else {
            try {
                StartCoroutine(LoadSpriteByName(fileName, action, isAssetBundle));
            } catch {
                Debug.LogError(fileName);
            }
        }
    }

    // Update is called once per frame
    void Update () {

    }

    public void LoadAssetBundle(string fileName, Action<object> action) {
        StartCoroutine(LoadFileAssetName(fileName, action));
    }

    /// <summary>
    /// Hands the bundle's main asset to the callback as an untyped object and does not cache it, so
    /// each call downloads again.
    /// </summary>
    IEnumerator LoadFileAssetName(string fileName, Action<object> action) {
        string fullPath = PathHelper.GetLocalResourcePath(fileName);
        string uriPath = PathHelper.WWWPath(fullPath);
        WWW www = new WWW(uriPath);
        yield return www;
        if (www.error != null) {
            //ダウンロードに失敗
        } else {
            var assetName = www.assetBundle.mainAsset;
            if (action != null) {
                action(assetName);
            }
            //アセットバンドルメモリを解放
            www.assetBundle.Unload(false);
            if (www.isDone) {
                www.Dispose();//WWWを破棄
            }
        }
    }

    /// <summary>
    /// The flag chooses both the path helper and how the texture is read. Bundle loads take
    /// mainAsset cast with as, so a main asset that is not a Texture2D is cached and passed on as
    /// null.
    /// </summary>
    IEnumerator LoadTextureByName(string fileName, Action<Texture2D> action, bool isAssetBundle = true) {
        string fullPath = isAssetBundle ? PathHelper.GetLocalAssetBundlePath(fileName) : PathHelper.GetLocalResourcePath(fileName);
        string uriPath = PathHelper.WWWPath(fullPath);
        WWW www = new WWW(uriPath);
        yield return www;
        if (www.error != null) {
            //ダウンロードに失敗
        } else {
            Texture2D texture2D = isAssetBundle ? www.assetBundle.mainAsset as Texture2D : www.texture;
            // If two loads for the same name overlap, both callbacks receive their own texture,
            // but only the first finished one is kept in the cache.
            if (!dictCache.ContainsKey(fileName)) {
                dictCache.Add(fileName, texture2D);
            }
            if (action != null) {
                action(texture2D);
            }
            if (www.isDone && isAssetBundle) {
                www.assetBundle.Unload(false);
            }
            if (www != null && www.isDone) {
                www.Dispose();//WWWを破棄
            }
        }
    }

    /// <summary>
    /// Unlike the texture path, a null texture here means no sprite, no cache entry and no
    /// callback. The sprite covers the whole texture with its pivot at the centre, from the 0.5,
    /// 0.5 vector.
    /// </summary>
    IEnumerator LoadSpriteByName(string fileName, Action<Sprite> action, bool isAssetBundle = true) {
        string fullPath = isAssetBundle ? PathHelper.GetLocalAssetBundlePath(fileName) : PathHelper.GetLocalResourcePath(fileName);
        string uriPath = PathHelper.WWWPath(fullPath);
        WWW www = new WWW(uriPath);
        yield return www;
        if (www.error != null) {
            //ダウンロードに失敗
        } else {
            Texture2D texture2D = isAssetBundle ? www.assetBundle.mainAsset as Texture2D : www.texture;
            if (texture2D != null) {
                texture2D.filterMode = FilterMode.Trilinear;
                texture2D.wrapMode = TextureWrapMode.Clamp;
                Sprite spr = SpriteUtil.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f), SpriteMeshType.FullRect);
                
                if (!dictCacheSprite.ContainsKey(fileName)) {
                    dictCacheSprite.Add(fileName, spr); 
                }
                if (action != null) {
                    action(spr);
                }
            }
            if (www.isDone && isAssetBundle) {
                www.assetBundle.Unload(false);
            }
            if (www.isDone) {
                www.Dispose();//WWWを破棄
            }
        }
    }

    /// <summary>
    /// Passing true to DestroyImmediate allows asset objects to be destroyed too, and then the
    /// cache is emptied so later loads fetch again.
    /// </summary>
    public void DestroyCache() {
        foreach (var item in dictCache) {
            Texture2D texture2D = item.Value;
            if (texture2D != null) {
                DestroyImmediate(texture2D, true);
                texture2D = null;
            }
        }
        dictCache.Clear();
    }

    /// <summary>
    /// Destroys each sprite's texture as well as the sprite, since each cached sprite was built
    /// from its own downloaded texture.
    /// </summary>
    public void DestroyCacheSprite() {
        foreach (var item in dictCacheSprite) {
            Sprite sprite = item.Value;
            if (sprite != null) {
                DestroyImmediate(sprite.texture, true);
                DestroyImmediate(sprite, true);
                sprite = null;
            }
        }
        dictCacheSprite.Clear();
    }

    public void DestroyCacheAll() {
        DestroyCache();
        DestroyCacheSprite();
    }

    /// <summary>
    /// Does nothing for an id that is not cached. Otherwise it destroys the texture and drops the
    /// entry, so the next request for that name reloads.
    /// </summary>
    public void ClearCacheById(string id) {
        if (dictCache.TryGetValue(id, out Texture2D value)) {
            Texture2D tx = value;
            if (tx != null) {
                DestroyImmediate(tx, true);
                tx = null;
            }
            dictCache.Remove(id);
        }
    }

    public void ClearCacheSpriteById(string id) {
        if (dictCacheSprite.TryGetValue(id, out Sprite value)) {
            Sprite spr = value;
            if (spr != null) {
                DestroyImmediate(spr.texture, true);
                DestroyImmediate(spr, true);
                spr = null;
            }
            dictCacheSprite.Remove(id);
        }
    }
}
