/*
 * Loads a sprite by StreamingKey through StreamingTextureManager in Awake. Depending on Mode, it
 * puts the sprite on either the Image or the SpriteRenderer of the same object. A static per-key
 * count of live loaders lets OnDestroy clear the cached sprite only when the last loader using
 * that key goes away, and only if ClearOnDestroy is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StreamingLoader : MonoBehaviour
{
    public SpriteMode Mode;
    public string StreamingKey;

    private SpriteRenderer _spriteRenderer;
    private Image _image;
    
    public bool ClearOnDestroy = true;

    /// <summary>
    /// Shared by all instances. Example: two loaders with key k give a count of 2. Destroying one
    /// drops it to 1 and keeps the cache; destroying the second removes k and clears the cache.
    /// </summary>
    private static readonly Dictionary<string, int> _keyUsers = new Dictionary<string, int>();

    // Use this for initialization
    void Awake ()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _image = GetComponent<Image>();
        if (!string.IsNullOrEmpty(StreamingKey))
        {
            int users;
            _keyUsers.TryGetValue(StreamingKey, out users);
            _keyUsers[StreamingKey] = users + 1;
            // A null sprite, or a missing target component, leaves the target untouched.
            Singleton<StreamingTextureManager>.Instance.LoadStreamingAssetToSprite(StreamingKey, sprite =>
            {
                if (sprite != null)
                {
                    if (Mode == SpriteMode.Image)
                    {
                        if (_image != null)
                        {
                            _image.sprite = sprite;
                        }
                    }
                    else
                    {
                        if (_spriteRenderer != null)
                        {
                            _spriteRenderer.sprite = sprite;
                        }
                    }
                }
            }, false);
        }
	}

    void OnDestroy()
    {
        bool lastUser = ReleaseKey(StreamingKey);
        if (ClearOnDestroy && lastUser)
        {
            Singleton<StreamingTextureManager>.Instance.ClearCacheSpriteById(StreamingKey);
        }
    }

    private static bool ReleaseKey(string key)
    {
        int users;
        // An empty key, or one that was never counted, is reported as the last user. OnDestroy
        // then still asks the manager to clear it when ClearOnDestroy is set.
        if (string.IsNullOrEmpty(key) || !_keyUsers.TryGetValue(key, out users)) return true;
        if (users > 1) { _keyUsers[key] = users - 1; return false; }
        _keyUsers.Remove(key);
        return true;
    }

    public enum SpriteMode
    {
        SpriteRenderer,
        Image,
    }
}
