/*
 * Shows a gacha banner's image and logs the banner name when it is opened.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class GachaBannerView : GachaBannerViewBase
{
	public UnityEngine.UI.Image Img;

    public override void BannerChanged(MasterGachaBanner arg1)
    {
        // The sprite arrives through a callback, so Img changes whenever the loader delivers it;
        // arg1 must be non-null because its Banner is read directly.
        AssetLoaderManager.Instance.LoadSprite(arg1.Banner, (Sprite spr) =>{ Img.sprite = spr; }, false);

    }

    public override void ExecuteOpenThisBanner()
    {
        base.ExecuteOpenThisBanner();
        
        // Runs after the base has issued the command, reading the name from the bound view model's
        // banner.
        Debug.Log("Open banner: " + GachaBanner.Banner.Name);
        
    }
}
