/*
 * Shows a banner's image on an Image and reports clicks. Setup ignores a repeat of the same banner
 * object. Refresh loads a sprite only when the image id changes, and first releases the earlier
 * load by its id and reference id. OnClick passes this handler to Callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BannerHandler : MonoBehaviour
{
    public MasterBanner Banner;
    public Action<BannerHandler> Callback;
    public Image Background;
    private long _bannerId;
    private long _bannerRefId;

    public void Setup(MasterBanner banner)
    {
        if (Banner == banner)
        {
            return;
        }
        Banner = banner;
        Refresh(banner);
    }

    public void ResetId()
    {
        _bannerId = 0;
    }

    public void Refresh(MasterBanner banner)
    {
        if (banner != null && _bannerId != banner.Image)
        {
            // A zero id means nothing is loaded, so after ResetId the next Refresh loads without
            // unloading anything. Setup still returns early for the same banner object, so Refresh
            // must be called directly.
            if (_bannerId != 0)
            {
                AssetManager.Instance.UnloadSprite(_bannerId, _bannerRefId);
            }
            _bannerId = banner.Image;
            _bannerRefId = AssetManager.Instance.LoadSpriteWithReference(_bannerId, (spr) =>
            {
                if (spr != null && Background != null)
                {
                    Background.sprite = spr;
                }
            });
        }
    }

    public void OnClick()
    {
        if (Callback != null)
        {
            Callback(this);
        }
    }
}
