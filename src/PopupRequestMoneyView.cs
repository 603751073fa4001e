/*
 * Asks the user for an amount of currency, showing the view model's number, currency icon and
 * button labels. Yes and No close the popup by view model type and instance name, then run the
 * matching callback.
 */
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using System;

public class PopupRequestMoneyView : PopupRequestMoneyViewBase
{

	public TextMeshProUGUI TextNo;
	public TextMeshProUGUI TextYes;
	public TextMeshProUGUI TextNumber;
	public CurrencyViewer CurrencyViewer;

	public override void NumberChanged(int arg1)
	{
		if (TextNumber != null)
		{
			TextNumber.text = arg1.ToString();
		}
	}

	public override void CurrencyChanged(CurrencyType arg1)
	{
      CurrencyViewer.SetType(arg1);
    }

	public override void TextNoChanged(string arg1)
	{
		if (TextNo != null)
		{
			TextNo.text = arg1;
		}
	}

	public override void TextYesChanged(string arg1)
	{
		if (TextYes != null)
		{
			TextYes.text = arg1;
		}
	}

	public void OnConfirmYes()
	{
		ClosePopup(() =>
		{
			if (PopupRequestMoney.CallbackYes != null)
			{
				PopupRequestMoney.CallbackYes();
			}
		});
	}
	public void OnConfirmNo()
	{
		ClosePopup(() =>
		{
			if (PopupRequestMoney.CallbackNo != null)
			{
				PopupRequestMoney.CallbackNo();
			}
		});
	}
	private void ClosePopup(System.Action onClosed)
	{

		// The callback runs in AfterClose, after the popup is closed; the name with "(Clone)"
		// removed picks this instance.
		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(PopupRequestMoneyViewModel),
			ContentViewName = this.gameObject.name.Replace("(Clone)", string.Empty),
			AfterClose = (popupModel) =>
			{
				onClosed();
			}
		});
	}
}
