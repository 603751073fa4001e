/*
 * Holds one shop entry's master data: display text, a priority, a currency type with one price
 * field per currency, purchase and time limits, filters and an image. HasDetail and IsMoney are
 * derived from PageId and CurrencyType, and PackageCode reads from AdrPackageCode.
 */
using System.Collections.Generic;
using UnityEngine;

public class MasterGuerrillaShopItem : MasterModel
{
	public string Title {
		get;
		set;
	}

	public string Description {
		get;
		set;
	}

	public int Priority {
		get;
		set;
	}

	/// <summary>
	/// True only when PageId is positive; a zero or negative id means there is no detail page.
	/// </summary>
	public bool HasDetail {
		get { return PageId > 0; }
	}

	public ShopCurrency CurrencyType {
		get;
		set;
	}

	public string IOSPackageCode {
		get;
		set;
	}

	public string AdrPackageCode {
		get;
		set;
	}

	public int MoneyPrice {
		get;
		set;
	}

	public int TopazBonus {
		get;
		set;
	}

	public long ImageBonus {
		get;
		set;
	}

	public int RubyPrice {
		get;
		set;
	}

	public bool MustUseBoughtRuby {
		get;
		set;
	}

	public int GoldPrice {
		get;
		set;
	}

	public int TopazPrice {
		get;
		set;
	}

	public int HonorPrice {
		get;
		set;
	}

	public int CRPointPrice {
		get;
		set;
	}

	public bool LimitTime {
		get;
		set;
	}

	public long LimitTimeFrom {
		get;
		set;
	}

	public long LimitTimeTo {
		get;
		set;
	}

	public bool LimitPurchase {
		get;
		set;
	}

	public int NumberPerUser {
		get;
		set;
	}

	public long NumberPerAll {
		get;
		set;
	}

	public bool DailyReset {
		get;
		set;
	}

	public bool MonthlyReset {
		get;
		set;
	}

	public List<long> Filters {
		get;
		set;
	}

	public long Image {
		get;
		set;
	}

	public long PageId {
		get;
		set;
	}

	public bool IsMoney ()
	{
		return CurrencyType == ShopCurrency.MONEY;
	}

	/// <summary>
	/// Returns AdrPackageCode as is; this getter makes no choice between it and IOSPackageCode.
	/// </summary>
	public string PackageCode {
		get {
			return AdrPackageCode;
		}
	}
}
