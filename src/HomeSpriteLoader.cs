/*
 * Fills a fixed set of scene sprite renderers with sprites taken from a prefab. Awake first
 * registers the renderers in a fixed order. Outside debug mode, it then looks up a bundle id by
 * key in the master settings and asks the asset loader for the prefab, passing onObjectsComplete
 * as the callback. In debug mode, the inspector-assigned prefab goes straight to that callback.
 * The callback copies the prefab's HomeSpriteBundle list onto the registered renderers position by
 * position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HomeSpriteLoader : MonoBehaviour
{
    const string HOME_BUNDLE_KEY = "HomeAssetBundle";

    public SpriteRenderer Background;
    public SpriteRenderer Midground;
    public SpriteRenderer DaySky;
    public SpriteRenderer NightSky;
    public SpriteRenderer HomeSkin;
    public SpriteRenderer HomeShop;
    public SpriteRenderer HomeGacha;
    public SpriteRenderer HomeAdventure;
    public SpriteRenderer HomeEquip;
    public SpriteRenderer MaskLight;
    public SpriteRenderer FenseLeft;
    public SpriteRenderer FenseRight;

    public bool DebugMode;
    public GameObject ResourceSprite;

    long _bundleId;
    readonly List<SpriteRenderer> HomeObjects = new List<SpriteRenderer>();

    void Awake()
    {
        AddObjects(Background);
        AddObjects(Midground);
        AddObjects(DaySky);
        AddObjects(NightSky);
        AddObjects(HomeSkin);
        AddObjects(HomeShop);
        AddObjects(HomeGacha);
        AddObjects(HomeAdventure);
        AddObjects(HomeEquip);
        AddObjects(MaskLight);
        AddObjects(FenseLeft);
        AddObjects(FenseRight);

        if (!DebugMode)
        {
            ItemResource obj = null;
            // Linear scan for the first bundle entry whose Key equals the constant; if none
            // matches, obj stays null and only an error is logged.
            for (int i = 0; i < Service<MasterSettingService>.Instance.SettingResource.Bundles.Count; i++)
            {
                ItemResource item = Service<MasterSettingService>.Instance.SettingResource.Bundles[i];
                if (item.Key == HOME_BUNDLE_KEY)
                {
                    obj = item;
                    break;
                }
            }

            if (obj != null)
            {
                _bundleId = obj.ItemId;
                AssetLoaderManager.Instance.LoadPrefab(_bundleId, onObjectsComplete);
            }
            else
            {
                Debug.LogError("resource id not found");
            }

        }
        else
        {
            // Debug mode skips the settings lookup but uses the same callback, so the sprite
            // mapping is identical.
            onObjectsComplete(ResourceSprite);
        }
    }

    void onObjectsComplete(GameObject go)
    {
        if (go != null)
        {
            HomeSpriteBundle bundle = go.GetComponent<HomeSpriteBundle>();
            if (bundle != null)
            {
                List<Sprite> objects = new List<Sprite>();
                objects.AddRange(bundle.HomeObjects);

                // Pairs renderers and sprites by index; with fewer sprites than renderers, the
                // extra renderers keep their current sprite, and extra sprites are ignored.
                for (int i = 0; i < HomeObjects.Count; i++)
                {
                    if (i < objects.Count)
                    {
                        this.SetSpriteRenderer(HomeObjects[i], objects[i]);
                    }
                }
            }
            else
            {
                Debug.LogError("cant get component 'HomeSpriteBundle'");
            }
        }
        else
        {
            Debug.LogError("cant load asset bundle home");
        }
    }

    /// <summary>
    /// Registration order decides which sprite a renderer gets; a renderer already in the list is
    /// skipped, so a repeated or unassigned field shifts every later pairing down by one.
    /// </summary>
    void AddObjects(SpriteRenderer obj)
    {
        if (!HomeObjects.Contains(obj))
        {
            HomeObjects.Add(obj);
        }
    }
}
