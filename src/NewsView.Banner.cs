/*
 * Shows one news entry when its master changes. The banner sprite loads asynchronously and is
 * applied only if it arrives, while title and category text are set immediately; a null master
 * leaves the view as it was.
 */
using UnityEngine.UI;
using uFrame.MVVM.Views;

public partial class NewsView : NewsViewBase
{
	public Text LbTitle;
    public Image ImgBanner;
    public Text LbCategory;

	public override void MasterChanged(MasterNews arg1)
	{
		if (arg1 != null)
		{
            AssetLoaderManager.Instance.LoadSprite(arg1.Banner, spr =>
            {
                if (spr != null)
                {
                    ViewBase.SetImage(ImgBanner, spr);
                }
            }, false);

            ViewBase.SetText(LbTitle, arg1.Title, "{0}");
            ViewBase.SetText(LbCategory, arg1.CategoryType, "{0}");
		}
	}
}
