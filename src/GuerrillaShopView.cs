/*
 * Drives the time-limited guerrilla shop screen. Each time the screen becomes visible it plays its
 * show animation, fills the loop scroll list from GuerrillaShopService and starts a one-second
 * timer. The timer updates the remaining-time label, and once the shop is unavailable and no
 * in-app purchase is running it stops and shows a message that closes all layers. Cell clicks
 * reach OnSelectItem, which either opens a detail page or checks the per-user limit and CanBuy,
 * and then checks the global limit through CheckLimitPurchaseAll before buying. Real-money items
 * are bought through IAPManager and a server buy request, other items through a confirm popup, and
 * a successful buy refreshes the clicked cell's limit text.
 */
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using com.lanbeto.aya2.flatbuffers.common;
using DG.Tweening;

public class GuerrillaShopView : GuerrillaShopViewBase
{
	public Animator AnimManager;
	public LoopVerticalScrollRect ScrollList;
	public GameObject ListEmpty;
	public Text RemainTime;

	private Runner _checkRemainTime;
	public override void VisibleChanged(bool visible)
	{
		base.VisibleChanged(visible);
		AnimManager.Play(visible ? "SHOW" : "IDLE");
		// Stops the previous timer on every visibility change; a new timer is started only when
		// visible.
		_checkRemainTime.StopWithoutNull();
		if (visible)
		{
			AudioManager.Instance.PlayMusicByKey("HomePage");
			LoadPackages();
            
            _checkRemainTime = Runner.UpdateInterval(1f, CheckRemainTime);
            // Also called directly so the label is set at once rather than waiting on the timer's
            // first tick.
            CheckRemainTime();
        }
	}
    private void CheckRemainTime()
    {
        RemainTime.text = Service<GuerrillaShopService>.Instance.GetRemainTime("残り時間\n");

        // The IsPurchasing check keeps the end message from interrupting a running purchase; the
        // condition is rechecked every second until it passes.
        if (!Service<GuerrillaShopService>.Instance.IsAvailable() && !IAPManager.Instance.IsPurchasing())
        {
            // The timer is stopped before the message is shown so the message is raised once.
            _checkRemainTime.StopWithoutNull();
            RequestHelper.ShowMessage(Localize.Get("GUERRILLA_END_TIME_TITLE"), Localize.Get("GUERRILLA_END_TIME_MSG"), () =>
            {
				uFrameKernel.Instance.Publish(new CloseAllLayerCommand());
            });
        }
    }

    public override void AfterShow()
	{
		base.AfterShow();
        EventNotifier<TutorialEvent>.Instance.Notify(nameof(TutorialEventType.ShowGuerrillaScreen));
		if (Service<GuerrillaShopService>.Instance.CanShowGuerrillaStory())
		{
			Service<GuerrillaShopService>.Instance.UpdateGuerrillaStoryTime();
			Service<TutorialService>.Instance.ShowStory(Service<GuerrillaShopService>.Instance.GetGuerrillaStory());
		}
		IAPManager.Instance.ResetIsPurchasing();
	}
	private void LoadPackages()
	{
		var listItem = Service<GuerrillaShopService>.Instance.GetListItem();
		foreach (var item in listItem)
		{
			// Wires every data row to this view so cells forward their clicks here.
			item.OnSelectItem = OnSelectItem;
		}

		// SetList runs one frame later, while the empty marker below is set at once from the
		// count.
		this.DelayOneFrame(() =>
		{
			ScrollList.SetList(listItem);
		});

		Utilities.SetActive(ListEmpty, listItem.Count == 0);
	}
	private void OnSelectItem(GuerrillaShopItem item)
	{
		var master = item.Item;
		// IsDetail was set by the cell's click handler just before this callback.
		if (item.IsDetail)
		{
			ShowPageDetail(master.PageId);
		}
		else
		{
            // Local per-user check, e.g. NumberPerUser 1 with 1 already bought stops here with the
            // bought-limit popup.
            if (master.LimitPurchase && Service<GuerrillaShopService>.Instance.GetBoughtTimes(master) >= master.NumberPerUser)
            {
               
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("ShopMenu_Bought_Limit"),

                });
                return;
            }

            if (!Service<GuerrillaShopService>.Instance.CanBuy(master))
            {
                string msg = Localize.Get("ErrorNotValid");
                // A daily limit message wins over a monthly one; if neither applies, the generic
                // invalid message is shown.
                if (Service<GuerrillaShopService>.Instance.IsLimitDaily(master))
                {
                    msg = Localize.Get("ShopLimitDaily");
                }
                else if (Service<GuerrillaShopService>.Instance.IsLimitMonthly(master))
                {
                    msg = Localize.Get("ShopLimitMonthly");
                }

                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand()
                {
                    Content = msg
                });
                return;
            }

            if (master.IsMoney())
			{
				// For real-money items the global limit is checked before the store purchase
				// starts.
				CheckLimitPurchaseAll(master, () =>
				{
					BuyIAP(master, () =>
					{
						if (item != null)
						{
							item.UpdateLimitPurchase(master);
						}
					});
				});
			}
			else
			{
				var moneys = Service<GuerrillaShopService>.Instance.LackOfMoneys(master);
				// Only the first lacking currency is reported to the user.
				if (moneys.Count > 0)
				{
					Service<ShopService>.Instance.ShowLackOfMoney(moneys.First());
				}
				else
				{
					var content = Localize.Get("ShopConfirm");
					// Items that must use bought ruby get a confirm text showing the user's bought
					// and free ruby amounts.
					if (master.MustUseBoughtRuby)
					{
						var userRuby = Service<UserMoneyService>.Instance.GetUserMoney();
						content = string.Format(Localize.Get("ShopConfirm_BoughtRuby"),
							userRuby.BoughtRuby, userRuby.FreeRuby);
					}
					
					uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
					{
						Content = content,
						TextYes = Localize.Get("ShopMenu_Buy"),
						TextNo = Localize.Get("Confirm_Delegate_No"),
						CallbackYes = () =>
						{
							// The global limit is checked only after the user confirms.
							CheckLimitPurchaseAll(master, () =>
							{
								BuyShopItem(master, () =>
								{
									if (item != null)
									{
										item.UpdateLimitPurchase(master);
									}
								});
							});
						}
					});
				}
			}
        }


      
	}
	/// <summary>
	/// Runs buy at once unless the item is limited with a positive NumberPerAll; in that case it
	/// asks the server for the sold count and buys only below the cap, so NumberPerAll 100 with
	/// Times 100 shows an alert with the count instead.
	/// </summary>
	private void CheckLimitPurchaseAll(MasterGuerrillaShopItem master, Action buy)
	{
		if (master.LimitPurchase && master.NumberPerAll > 0)
		{
			var reqTime2 = new GetGuerrillaBoughtTimesRequest()
			{
				PackageId = master.Id,
			};
			reqTime2.Request<GetGuerrillaBoughtTimesResponse>((res) =>
			{
				if (res.Times < master.NumberPerAll)
				{
					ActionUtil.Execute(buy);
				}
				else
				{
					var content = string.Format(Localize.Get("ShopMenu_MaxLimitAll"), res.Times);                  
                    Publish(new OpenAlertPopupCommand() { Content = content });
				}
			});
		}
		else
		{
			ActionUtil.Execute(buy);
		}
	}
	//-------------------------------------------
	private void BuyIAP(MasterGuerrillaShopItem master, System.Action onSuccess)
	{
		// A new store purchase starts only when IsProcessPendingSuccess is true; otherwise the
		// pending-purchase message is shown.
		if (IAPManager.Instance.IsProcessPendingSuccess)
		{
			long loadingId = ShowLoading();
			IAPManager.Instance.PurchaseProduct(master.PackageCode, (data) =>
			{
				// The receipt's package code must match the requested item; on a mismatch the
				// loading indicator is hidden and nothing is sent to the server.
				if (master.PackageCode.Equals(data.Receipt.packageCode))
				{
					Debug.Log("ShopMenu (success): " + data.UserIapId);
					FinishBuyIAP(master, data.UserIapId, loadingId, onSuccess);
				}
				else
				{
					Debug.Log("ShopMenu (failed), packageCode not same");
					HideLoading(loadingId);
				}
			}, (error) =>
			{
				Debug.Log("ShopMenu (failed): " + error.Message);
				HideLoading(loadingId);
				RequestHelper.ShowMessage("購入処理が失敗しました。");
			});
		}
		else
		{
			RequestHelper.ShowMessage(Localize.Get("PROCESSING_PENDING_PURCHASE"));
		}
	}
    /// <summary>
    /// Sends the store purchase id and item id to the server. On success it records the purchase
    /// through BuyIAPSuccess, hides the loading indicator opened in BuyIAP and runs onSuccess; on
    /// failure it only hides the loading indicator.
    /// </summary>
    private void FinishBuyIAP(MasterGuerrillaShopItem item, long userBuyRubyId,long loadingId, Action onSuccess)
    {
        var eventRequest = new GuerrillaShopBuyRequest()
        {
            UserBuyRubyId = userBuyRubyId,
            ItemId=item.Id,

		};
        Debug.Log("OnBuyRubySuccess: " + Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(eventRequest));

        eventRequest.Request(
            () =>
            {
                Debug.Log("CompleteBuyRubyRequest: success!");
                Service<GuerrillaShopService>.Instance.BuyIAPSuccess(item);
                HideLoading(loadingId);
              
                ActionUtil.Execute(onSuccess);
            },
            (code) =>
            {
                Debug.Log("CompleteBuyRubyRequest(failed): " + code);
                HideLoading(loadingId);
            }
            );
    }
    private long ShowLoading()
    {
        return RequestHelper.ShowLoading();
    }
    private void HideLoading(long loadingId)
    {
        RequestHelper.HideLoading(loadingId);
    }
    private void ShowPageDetail(long pageId)
    {
        var page = Service<NewsService>.Instance.GetPageById(pageId);
        // Page ids that NewsService does not find do nothing.
        if (page != null)
        {
            uFrameKernel.Instance.Publish(new OpenPopupCommand
            {
                ContentType = typeof(WebViewPopupViewModel),
                AfterShow = (vm) =>
                {
                    // The page is handed to the popup's view model in AfterShow.
                    var dialog = vm as WebViewPopupViewModel;
                    if (dialog != null)
                    {
                        dialog.Page = page;
                    }
                }
            });
        }
    }
    /// <summary>
    /// The service performs the purchase; its success callback shows a popup with the item title
    /// and then runs onSuccess, and this method has no failure branch.
    /// </summary>
    private void BuyShopItem(MasterGuerrillaShopItem item,System.Action onSuccess)
	{
		Service<GuerrillaShopService>.Instance.BuyShopItem(item, () =>
		{
			this.Publish(new OpenRetryPopupCommand()
			{
				Content = ShopMenuView.FormatContentBuySuccess(item.Title)
			});
			ActionUtil.Execute(onSuccess);
		});
	}
}
