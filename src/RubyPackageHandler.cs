/*
 * Fills a shop package view from a MasterRubyPackage, setting texts at once and assigning the icon
 * and bonus sprites in AssetLoaderManager callbacks as they finish loading.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class RubyPackageHandler : ViewHandler
{
    public Image ImgIcon;
    public TextMeshProUGUI TmpPrice;
    public TextMeshProUGUI TmpTitle;
    public TextMeshProUGUI TmpDescription;
    public Image ImgBonus;
    public TextMeshProUGUI TmpBonus;
    public void Setup(MasterRubyPackage Pack)
    {
        TmpTitle.text = Pack.Title;
        TmpDescription.text = Pack.Description;
        // The price is followed by a localized suffix, so a Price of 120 shows "120" plus that
        // text.
        TmpPrice.text = Pack.Price + Localize.Get("ShopMenu_Coin");
        TmpBonus.text = "+" + Pack.TopazBonus;
        AssetLoaderManager.Instance.LoadSprite(Pack.Image, (Sprite spr) =>
        {
            SetImage(ImgIcon, spr);
        }, false);
        // The bonus image is shown only when ImageBonus is positive.
        SetActive(ImgBonus, Pack.ImageBonus > 0);
        AssetLoaderManager.Instance.LoadSprite(Pack.ImageBonus, (Sprite spr) =>
        {
            SetImage(ImgBonus, spr);
        }, false);
    }
}
