/*
 * Loads the bound shop banner's sprite into an Image when the banner changes; a null banner keeps
 * the previous image.
 */
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class ShopBannerView : ShopBannerViewBase
{
    public Image Banner;

    public override void BannerChanged(MasterShopBanner arg1)
    {
        if (arg1 == null) return;
        AssetLoaderManager.Instance.LoadSprite(arg1.Banner, x => ViewBase.SetImage(Banner, x), false);
    }
}
