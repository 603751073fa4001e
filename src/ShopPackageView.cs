/*
 * Fills one cell of a scrolling shop list from a UserShopPackage and reports taps through a
 * callback. ScrollCellContent copies the callback from a ShopPackageData, then assigns the
 * package, which runs Setup to write title, icon, price and description. For purchase-limited
 * packages, the description shows a remaining count. That count comes from the per-user limit or
 * from a server request for the global limit. IsDetail tells the callback which button was tapped.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using com.lanbeto.aya2.flatbuffers.common;
using com.lanbeto.aya2.flatbuffers;
using TMPro;

/// <summary>
/// Per-cell input that the list hands to ScrollCellContent as an object.
/// </summary>
public class ShopPackageData
{
	public bool Active;
	public UserShopPackage Pack;
	public System.Action<ShopPackageView> OnChooseThisPack;
}

public class ShopPackageView : ScrollItem
{
	public System.Action<ShopPackageView> OnChooseThisPack;
	public UnityEngine.UI.Image ImgIcon;
	public TextMeshProUGUI TmpPrice;
	public TextMeshProUGUI TmpTitle;
	public TextMeshProUGUI TmpDescription;
	public CurrencyViewer CurrencyViewer;
	public GameObject BtnPageDetail;

	public bool IsDetail
	{
		get
		{
			return _isDetail;
		}
	}
	private bool _isDetail;
	
	public bool Visible
	{
		get
		{
			return visible;
		}
		set
		{
			visible = value;
			// Hiding a cell also deactivates its GameObject.
			gameObject.SetActive(visible);
		}
	}
	private bool visible;

	public UserShopPackage Pack
	{
		get
		{
			return _pack;
		}
		set
		{
			_pack = value;
			// Assigning rebuilds the UI at once; Setup reads _pack.Master, so the package must not
			// be null.
			Setup();
		}
	}
	private UserShopPackage _pack;

	public override void ScrollCellContent(object obj)
	{
		var setting = (ShopPackageData)obj;
		OnChooseThisPack = setting.OnChooseThisPack;
		Pack = setting.Pack;
		Visible = setting.Active;
		Utilities.SetActive(BtnPageDetail, Pack.Master.HasDetail);
	}

	
	void Setup()
	{
		TmpTitle.text = _pack.Master.Title;
		var spriteId = _pack.Master.Image;
		// The icon is set only when the load callback fires, not before Setup returns.
		AssetLoaderManager.Instance.LoadSpriteCoroutine(spriteId, sprite =>
		{
			ViewHandler.SetImage(ImgIcon, sprite);
		});
		var price = _pack.Master.OnePrice;
		TmpPrice.text = price.Value.ToString();
		CurrencyViewer.SetType(price.Key);
		var pack = _pack;
		var master = _pack.Master;

        if (master.LimitPurchase)
        {
            long remain = 0;
	        // The per-user limit takes priority over the global one. Example: NumberPerUser 3 and
	        // BoughtTimes 1 give remain 2. If neither limit is positive, the description text is
	        // left as it was.
	        if (master.NumberPerUser > 0)
	        {
		        remain = master.NumberPerUser - pack.BoughtTimes;
		        TmpDescription.text = GetFormat(master, remain);
	        }
	        else if (master.NumberPerAll > 0)
	        {
		        RefreshFromServer(_pack);
	        }
		}
        else
        {
			TmpDescription.text = _pack.Master.Description;
		}
    }//from a infor in pack we setup this view instance - UI will be initialized from a infor in a pack 
	void RefreshFromServer(UserShopPackage Pack)
	{
		var master = Pack.Master;
        GetShopBoughtTimesRequest request = new GetShopBoughtTimesRequest()
		{
			packageId = master.Id
        };
        request.Request<GetAllBoughtTimesResponse>(res =>
	    {
		    // The count is the global limit minus Times from the response; the text is written
		    // only when the response arrives.
		    long remain = master.NumberPerAll - res.Times;
		    TmpDescription.text = GetFormat(master, remain);
        }, null);
    }

	string GetFormat(MasterShopPackage master, long remain)
	{
        var format = string.Empty;
        // Only daily or monthly reset packages get the count format; any other package returns its
        // plain description, and remain is ignored.
        if (master.DailyReset)
        {
	        format = Localize.Get("ShopPackage_LimitPerDay");
        }
        else if (master.MonthlyReset)
        {
	        format = Localize.Get("ShopPackage_LimitPerMonth");
        }
        else
        {
	        return master.Description;
        }

        string display = remain.ToString();
        // A count of zero or below is clamped to 0 and shown in red. For example, remain -2
        // displays <color=red>0</color>.
        if (remain <= 0)
        {
			remain = 0;
            display = string.Format("<color=red>{0}</color>", remain);
        }
        
        return string.Format(format, display);
	}

    public void OnClick()
    {
	    if (OnChooseThisPack != null)
	    {
		    // The flag is set before the callback so the handler can read IsDetail. With no
		    // callback, nothing changes.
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
