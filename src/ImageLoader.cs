/*
 * Gives the Image on the same object its sprite at Awake: the inspector Key is resolved to a
 * resource id through the master settings, then loaded through the cached or uncached loader
 * depending on IsCache.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageLoader : MonoBehaviour
{
    [Header("Master Setting Resource")]
    public string Key;
    public bool IsCache = true;

    // Use this for initialization
    void Awake()
    {
        // An empty Key or a missing Image leaves the sprite as it is.
        if (!string.IsNullOrEmpty(Key)) {

            Image image = GetComponent<Image>();
            if (image != null)
            {

                long id = Service<MasterSettingService>.Instance.GetResourceConfig().GetImage(Key);

                if (IsCache)
                {
                    AssetLoaderManager.Instance.LoadSprite(id, sprite =>
                    {
                        image.sprite = sprite;
                    }, false);
                }
                else
                {
                    AssetLoaderManager.Instance.LoadSpriteWithoutCache(id, sprite =>
                    {
                        image.sprite = sprite;
                    });
                }
            }
        }
    }
}
