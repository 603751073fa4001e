/*
 * Shows an other-shop package as a scroll-list cell. ScrollCellContent takes an
 * OtherShopPackageData, keeps its callback and assigns Pack, and the Pack setter fills the title,
 * description, price, icon and currency type. Clicks record IsDetail and pass the cell to that
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;

public class OtherShopPackageData
{
	public MasterOtherShopPackage Pack;
	public Action<OtherShopPackageView> OnChooseThisPack;
}

public class OtherShopPackageView : ScrollItem
{
	public Action<OtherShopPackageView> OnChooseThisPack;
	public Image ImgIcon;
	public TextMeshProUGUI TmpPrice;
	public TextMeshProUGUI TmpTitle;
	public TextMeshProUGUI TmpDescription;

	public CurrencyViewer CurrencyViewer;
	public GameObject BtnPageDetail;

	private bool _isDetail;
	public MasterOtherShopPackage _pack ;
	public bool IsDetail
	{
		get { return _isDetail; }
	}

	public MasterOtherShopPackage Pack
	{
		get { return _pack; }
		// Every assignment reruns Setup.
		set
		{
			_pack = value;
			Setup();
		}
	}

	public override void ScrollCellContent(object obj)
	{
		var data = (OtherShopPackageData)obj;
		OnChooseThisPack = data.OnChooseThisPack;
		Pack = data.Pack;

		// Set after Pack, so it follows the new package.
		Utilities.SetActive(BtnPageDetail, Pack.HasDetail);
	}

	private void Setup()
	{
		TmpTitle.text = _pack.Title;
		TmpDescription.text = _pack.Description;
		TmpPrice.text = _pack.Price.ToString();

		// The icon arrives later through the loader callback, after the texts are already set.
		AssetLoaderManager.Instance.LoadSpriteCoroutine(_pack.Image, (spr) =>
		{
			ViewHandler.SetImage(ImgIcon, spr);
		});

		CurrencyViewer.SetType(_pack.MoneyType);
	}
	public void OnClick()
	{
		if (OnChooseThisPack != null)
		{
			_isDetail = false;
			OnChooseThisPack(this);
		}
	}
	/// <summary>
	/// Uses the same callback as OnClick; only IsDetail differs.
	/// </summary>
	public void OnClickDetail()
	{
		if (OnChooseThisPack != null)
		{
			_isDetail = true;
			OnChooseThisPack(this);
		}
	}
}
