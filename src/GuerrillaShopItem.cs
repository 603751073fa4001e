/*
 * Shows one guerrilla shop item as a scroll-list cell. ScrollCellContent receives a
 * GuerrillaShopItemData, keeps its selection callback and assigns Item, and the Item setter runs
 * Setup to fill the title, icon, price, bonus and description. Real-money items show IAPPrice and
 * a bonus, while other items show TmpPrice with a currency icon taken from
 * GuerrillaShopService.OnePrice. For limited items the description is replaced by a
 * remaining-count text, which may wait on a server request for the global count. A click sets
 * IsDetail and then passes the cell to OnChooseThisPack, so the receiver reads IsDetail and Item
 * from the cell.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using com.lanbeto.aya2.flatbuffers.common;
using TMPro;

/// <summary>
/// Payload for one row; ScrollCellContent copies OnSelectItem into the cell's OnChooseThisPack.
/// </summary>
public class GuerrillaShopItemData
{
    public MasterGuerrillaShopItem Item;
    public Action<GuerrillaShopItem> OnSelectItem;
}
public class GuerrillaShopItem : ScrollItem
{
    public Action<GuerrillaShopItem> OnChooseThisPack;
    public Image ImgIcon;
    public TextMeshProUGUI IAPPrice;
    public TextMeshProUGUI TmpPrice;
    public TextMeshProUGUI TmpTitle;
    public TextMeshProUGUI TmpDescription;
    public CurrencyViewer CurrencyViewer;
    public GameObject BtnPageDetail;
    public Image ImgBonus;
    public TextMeshProUGUI TmpBonus;

    /// <summary>
    /// Set just before OnChooseThisPack fires, so the callback can tell a detail click from a buy
    /// click.
    /// </summary>
    private bool _isDetail;
    private MasterGuerrillaShopItem _item ;
    public bool IsDetail
    {
        get { return _isDetail; }
    }
    public MasterGuerrillaShopItem Item
    {
        get { return _item; }
        // Every assignment reruns Setup, even when the same item is assigned again.
        set
        {
            _item = value;
            Setup();
        }
    }

    public override void ScrollCellContent(object obj)
    {
        GuerrillaShopItemData data = (GuerrillaShopItemData)obj;
        OnChooseThisPack = data.OnSelectItem;
        Item = data.Item;
        
        // Runs after Item is assigned, so it reflects data.Item.
        Utilities.SetActive(BtnPageDetail, Item.HasDetail);
    }

    private void Setup()
    {
        TmpTitle.text = _item.Title;

        AssetLoaderManager.Instance.LoadSpriteCoroutine(_item.Image, (spr) =>
        {
            ViewHandler.SetImage(ImgIcon, spr);
        });

        IAPPrice.gameObject.SetActive(_item.IsMoney());
        TmpPrice.gameObject.SetActive(!_item.IsMoney());

        // The bonus image is shown only for real-money items whose ImageBonus and TopazBonus are
        // both positive; TmpBonus text is still written for every real-money item.
        bool isShowBonus = _item.IsMoney() && _item.ImageBonus > 0 && _item.TopazBonus>0;
        ViewHandler.SetActive(ImgBonus, isShowBonus);

        if (_item.IsMoney())
        {
            IAPPrice.text = _item.MoneyPrice.ToString() + Localize.Get("ShopMenu_Coin");

            TmpBonus.text = "+" +_item.TopazBonus;
            if (_item.ImageBonus > 0)
            {
                AssetLoaderManager.Instance.LoadSpriteCoroutine(_item.ImageBonus, (spr) =>
                {
                    ViewHandler.SetImage(ImgBonus, spr);
                });
            }
            

        }
        else
        {
            // The returned pair carries the currency type in Key, which goes to CurrencyViewer,
            // and the amount in Value.
            var price = Service<GuerrillaShopService>.Instance.OnePrice(_item);
            TmpPrice.text = price.Value.ToString();
            CurrencyViewer.SetType(price.Key);
            
        }

        var purchase = _item;
        if (purchase.LimitPurchase)
        {
            UpdateLimitPurchase(purchase);
        }
        else
        {
            TmpDescription.text = _item.Description;
        }
    }
   
    public void UpdateLimitPurchase(MasterGuerrillaShopItem master)
    {
        if (master.LimitPurchase)
        {
            // Cleared first so that old text does not stay on screen while the global-count
            // request is pending.
            TmpDescription.text = string.Empty;
            var purchase = master;
            // Per-user remainder, e.g. NumberPerUser 3 with 1 already bought gives 2.
            int remainPerUser = purchase.NumberPerUser - Service<GuerrillaShopService>.Instance.GetBoughtTimes(purchase);

            if (purchase.NumberPerAll > 0)
            {
                var reqTime2 = new GetGuerrillaBoughtTimesRequest()
                {
                    PackageId = purchase.Id,
                };
                reqTime2.Request<GetGuerrillaBoughtTimesResponse>((res) =>
                {
                    long remainPerAll = purchase.NumberPerAll - res.Times;
                    // Shows the tighter limit: per-user 2 against a global 10 minus 9 sold, which
                    // is 1, gives 1.
                    long remain = Math.Min(remainPerUser, remainPerAll);
                    TmpDescription.text = FormatLimitPurchase(purchase, remain);
                });

            }
            else
            {
                TmpDescription.text = FormatLimitPurchase(purchase, remainPerUser);
            }
        }
    }
    private string FormatLimitPurchase(MasterGuerrillaShopItem master, long remain)
    {
        string msg = string.Empty;
        // DailyReset is checked before MonthlyReset, so an item flagged for both gets the daily
        // text.
        if (master.DailyReset)
        {
            msg = Localize.Get("ShopPackage_LimitPerDay");
        }
        else if (master.MonthlyReset)
        {
            msg = Localize.Get("ShopPackage_LimitPerMonth");
        }
        else
        {
            msg = Localize.Get("ShopPackage_Limit_Purchase");
        }

        string remainString = remain.ToString();

        // A zero or negative remainder is clamped to 0 and wrapped in a TextMeshPro red color tag,
        // so -2 shows as a red 0.
        if (remain <= 0)
        {
            remain = 0;
            remainString = string.Format("<color=red>{0}</color>", remain);
        }
        // The localized msg is a format string whose {0} receives remainString.
        return string.Format(msg, remainString);
    }
    /// <summary>
    /// Does nothing if no callback has been assigned.
    /// </summary>
    public void OnClick()
    {
        if (OnChooseThisPack != null)
        {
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
