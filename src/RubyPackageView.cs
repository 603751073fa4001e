/*
 * Fills one scroll-list cell for a ruby package. ScrollCellContent unpacks the row data, keeps its
 * selection callback and assigns Pack, whose setter runs Setup to write the texts and request the
 * icon and bonus sprites. Both click handlers report this cell to the same callback and differ
 * only in the IsDetail flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RubyPackageView : ScrollItem
{
    public Action<RubyPackageView> OnChooseThisPack;

    public Image ImgIcon;
    public TMPro.TextMeshProUGUI TmpPrice;
    public TMPro.TextMeshProUGUI TmpTitle;
    public TMPro.TextMeshProUGUI TmpDescription;
    public Image ImgBonus;
    public TMPro.TextMeshProUGUI TmpBonus;

    public GameObject BtnPageDetail;

    bool _isDetail = false;
    public bool IsDetail => _isDetail;

    MasterRubyPackage _pack;
    /// <summary>
    /// Assigning a package redraws the cell at once; a null value throws inside Setup.
    /// </summary>
    public MasterRubyPackage Pack
    {
        get
        {
            return _pack;
        }
        set
        {
            _pack = value;
            Setup();
        }
    }

    public override void ScrollCellContent(object obj)
    {
        // Throws InvalidCastException unless the list supplies RubyPackageData.
        var data = (RubyPackageData)obj;
        OnChooseThisPack = data.OnChooseThisPack;
        Pack = data.Pack;
        Utilities.SetActive(BtnPageDetail, Pack.HasDetail);
    }

    void Setup()
    {
        TmpTitle.text = _pack.Title;
        TmpDescription.text = _pack.Description;
        TmpPrice.text = _pack.Price + "" + Localize.Get("ShopMenu_Coin");
        TmpBonus.text = "+" + _pack.TopazBonus;

        AssetLoaderManager.Instance.LoadSpriteCoroutine(_pack.Image, x => ViewHandler.SetImage(ImgIcon, x));
        // ImageBonus is both the show-or-hide test and the sprite key.
        ViewHandler.SetActive(ImgBonus, _pack.ImageBonus > 0);
        AssetLoaderManager.Instance.LoadSpriteCoroutine(_pack.ImageBonus, x => ViewHandler.SetImage(ImgBonus, x));
    }

    public void OnClick()
    {
        if (OnChooseThisPack != null)
        {
            // The flag is set before the callback runs, so the listener reads IsDetail to tell the
            // two buttons apart.
            _isDetail = false;
            OnChooseThisPack(this);
        }
    }

    public void OnClickDetail()
    {
        if (OnChooseThisPack != null)
        {
            _isDetail = true;
            OnChooseThisPack(this);
        }
    }
}
