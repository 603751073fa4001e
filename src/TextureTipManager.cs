/*
 * Turns numeric resource ids into sprites using two caches, checked in order: sprites first, then
 * textures. Only when both miss does it look the id up in the master resource data and fetch the
 * texture through the texture service. LoadResourceToSprite is the entry point, and the coroutine
 * pair behind it adds new results to both caches. DestroyCache and ClearCacheById release what the
 * caches hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextureTipManager : Singleton<TextureTipManager> {

    public static string PREFIX = "BUILD-IN";
    Dictionary<long, Texture2D> dictCache = new System.Collections.Generic.Dictionary<long, Texture2D>();//キャッシュ
    Dictionary<long, Sprite> spriteCache = new Dictionary<long, Sprite>();//キャッシュ

    public List<Sprite> spriteList;
    public List<string> spriteName;

    public void Start () {
        if (spriteList != null) {
        }
    }

    /// <summary>
    /// Ids of zero or below skip every lookup and report null to the callback at once.
    /// </summary>
    public void LoadResourceToSprite(long resourceId, Action<Sprite> action) {
        if (resourceId > 0) {
            //キャッシュあり
            if (spriteCache.TryGetValue(resourceId, out Sprite value)) {
                action(value);
            } else {
                if (dictCache.TryGetValue(resourceId, out Texture2D texture2D)) {
                    // テクスチャをスプライトに変換
                    Sprite spr = SpriteUtil.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), Vector2.zero, SpriteMeshType.FullRect);
                    // The callback runs before the sprite is cached, so it sees the sprite even if
                    // caching is skipped because the key already exists.
                    action(spr);
                    if (!spriteCache.ContainsKey(resourceId)) {
                        spriteCache.Add(resourceId, spr);
                    }
                } else {
                    StartCoroutine(LoadTextureAndCreateSprite(resourceId, action));
                }
            }
        } else {
            action(null);
        }
    }

    IEnumerator LoadTextureAndCreateSprite(long resourceId, Action<Sprite> action) {
        Action<Texture2D> action1 = (texture) => {
            if (texture != null) {
                Sprite spr = SpriteUtil.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero, SpriteMeshType.FullRect);
                if (!spriteCache.ContainsKey(resourceId)) {
                    spriteCache.Add(resourceId, spr);
                }
                action(spr);
            }else {
                action(null);
            }
        };
        // LoadTexture is told to cache, so a successful load fills the texture cache as well as
        // the sprite cache.
        yield return StartCoroutine(LoadTexture(resourceId, action1, true));
    }

    /// <summary>
    /// The coroutine ends at once with yield break, and the result reaches action only through the
    /// service callbacks. When no master resource exists, action gets null synchronously.
    /// </summary>
    internal IEnumerator LoadTexture(long resourceId, Action<Texture2D> action, bool isCache = true) {
        //エラー
        Action<long, Error, string> onErrorGUI = (long a, Error e, string err) => {
            action(null);
        };
        //ロード完了
        Action<long, Texture2D> onComplete = (long str, Texture2D textture2D) => {
            if (isCache) {
                if (!dictCache.ContainsKey(resourceId)) {
                    dictCache.Add(resourceId, textture2D);
                }
            }
            action(textture2D);
        };
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null) {
            WWWTexture2DService.GetTexture2D(resource, onComplete, onErrorGUI);
        } else {
            action(null);
        }
        yield break;
    }

    // Update is called once per frame
    void Update () {

    }

    public void DestroyCache() {
        foreach (var item in dictCache) {
            Texture2D texture2D = item.Value;
            if (texture2D != null) {
                DestroyImmediate(texture2D, true);
                texture2D = null;
            }
        }
        // Textures were destroyed by the loop above, so this loop destroys only the sprite
        // objects.
        foreach (var item in spriteCache) {
            Sprite sprite = item.Value;
            if (sprite != null) {
                DestroyImmediate(sprite, true);
                sprite = null;
            }
        }
        dictCache.Clear();
        spriteCache.Clear();
    }

    /// <summary>
    /// Clears the texture and the sprite for one id on their own, so an id cached in only one
    /// dictionary is still removed.
    /// </summary>
    public void ClearCacheById(long id) {
        if (dictCache.TryGetValue(id, out Texture2D value)) {
            DestroyImmediate(value, true);
            value = null;
            dictCache.Remove(id);
        }
        if (spriteCache.TryGetValue(id, out Sprite valueSprite)) {
            DestroyImmediate(valueSprite, true);
            valueSprite = null;
            spriteCache.Remove(id);
        }
    }

}
