/*
 * Holds the callbacks for one purchase, plus the receipt and buy id gathered while it runs, and
 * delivers the outcome. Success hands the stored receipt and id to the success callback, sends an
 * AppsFlyer af_purchase event priced from master data, then clears everything. Failed forwards the
 * message and restart flag and clears as well. Because Clear nulls both callbacks, a later outcome
 * on the same context only logs. Empty is a shared no-op instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PurchaseContext
{
	/// <summary>
	/// Receives the receipt and userBuyRubyId on success; Clear nulls it so it cannot fire twice
	/// for the same purchase.
	/// </summary>
	private Action<UserReceipt, long> callbackSuccess;
	private Action<string, bool> callbackFailed;
	/// <summary>
	/// Set by PurchaseService once a receipt exists; while it is null, Success only logs and
	/// returns without clearing.
	/// </summary>
	public UserReceipt userReceipt;
	/// <summary>
	/// Filled from the verify response or a stored UserIAP Id, and reset to 0 by Clear.
	/// </summary>
	public long userBuyRubyId;

	public PurchaseContext(Action<UserReceipt, long> success, Action<string, bool> error)
	{
		this.callbackSuccess = success;
		this.callbackFailed = error;
	}

	/// <summary>
	/// Shared static instance; because Success or Failed clear its callbacks, later calls through
	/// it only log.
	/// </summary>
	public static PurchaseContext Empty = new PurchaseContext((UserReceipt obj, long id) => { }, (string str, bool forceRestart) => { });

	public void Success()
	{
		if (this.userReceipt == null)
		{
			PurchaseService.Log("null userReceipt");
			return;
		}
		if (this.callbackSuccess != null)
		{
			this.callbackSuccess(this.userReceipt, this.userBuyRubyId);
		}
		else
		{
			PurchaseService.Log("null callbackSuccess");
		}
		// Tracking reads the receipt's packageCode, so it must run before Clear wipes userReceipt.
		this.LogAppsFlyer(this.userReceipt.packageCode);
		this.Clear();
	}

	/// <summary>
	/// Needs no receipt, unlike Success, and always clears so the context cannot report again.
	/// </summary>
	public void Failed(string message, bool forceRestart)
	{
		if (this.callbackFailed != null)
		{
			this.callbackFailed(message, forceRestart);
		}
		else
		{
			PurchaseService.Log("null callbackFailed");
		}
		this.Clear();
	}

	private void Clear()
	{
		this.callbackFailed = null;
		this.callbackSuccess = null;
		this.userReceipt = null;
		this.userBuyRubyId = 0L;
	}

	/// <summary>
	/// Matches the package code against ruby packages for the current device type and against valid
	/// pass bonuses by the platform's code column, taking the first match of each. Every
	/// non-Android platform uses the iOS rows. A ruby package match wins over a pass bonus, and
	/// with no match no event is sent.
	/// </summary>
	public void LogAppsFlyer(string packageCode)
	{
		MasterRubyPackage masterRubyPackage = null;
		MasterPassBonus masterPassBonus = null;
		if (Application.platform == RuntimePlatform.Android)
		{
			masterRubyPackage = (from x in DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>()
								 where x.PackageCode.Equals(packageCode) && x.DeviceType == DeviceType.ANDROID
								 select x).FirstOrDefault<MasterRubyPackage>();
			masterPassBonus = (from x in DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>()
							   where x.IsValid && x.PackageCodeAdr.Equals(packageCode)
							   select x).FirstOrDefault<MasterPassBonus>();
		}
		else
		{
			masterRubyPackage = (from x in DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>()
								 where x.PackageCode.Equals(packageCode) && x.DeviceType == DeviceType.IOS
								 select x).FirstOrDefault<MasterRubyPackage>();
			masterPassBonus = (from x in DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>()
							   where x.IsValid && x.PackageCodeIos.Equals(packageCode)
							   select x).FirstOrDefault<MasterPassBonus>();
		}
		if (masterRubyPackage != null)
		{
			// Revenue is the master price in JPY; a package found with Price 120 sends af_revenue
			// 120.
			AppsFlyerTracking.AppsFlyerTrackEvent("af_purchase", new Dictionary<string, object>
		{
			{
				"af_content_id",
				packageCode
			},
			{
				"af_revenue",
				masterRubyPackage.Price
			},
			{
				"af_currency",
				"JPY"
			}
		});
		}
		else if (masterPassBonus != null)
		{
			AppsFlyerTracking.AppsFlyerTrackEvent("af_purchase", new Dictionary<string, object>
		{
			{
				"af_content_id",
				packageCode
			},
			{
				"af_revenue",
				masterPassBonus.Price
			},
			{
				"af_currency",
				"JPY"
			}
		});
		}
	}
}
