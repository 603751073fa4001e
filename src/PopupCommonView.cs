/*
 * Shows a generic yes/no popup whose button labels come from the view model, and a button is
 * hidden when its text is null or empty. Either click closes this popup and then runs the matching
 * callback.
 */
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using System;

public class PopupCommonView : PopupCommonViewBase
{
	public Button BtnYes;
	public Button BtnNo;
	public TextMeshProUGUI TextYes;
	public TextMeshProUGUI TextNo;

	public override void TextYesChanged(string arg1)
	{
		if (TextYes != null)
		{
			TextYes.text = arg1;
		}
		// An empty TextYes hides BtnYes, which leaves a one-button popup.
		ViewBase.SetActive(BtnYes, !string.IsNullOrEmpty(arg1));
    }

	public override void TextNoChanged(string arg1)
	{
		if (TextNo != null)
		{
			TextNo.text = arg1;
		}
        ViewBase.SetActive(BtnNo, !string.IsNullOrEmpty(arg1));
	}

	public void OnConfirmYes()
	{
		ClosePopup(() =>
		{
			if (PopupCommon.CallbackYes != null)
			{
				PopupCommon.CallbackYes();
			}
		});
	}
	public void OnConfirmNo()
	{
		ClosePopup(() =>
		{
			if (PopupCommon.CallbackNo != null)
			{
				PopupCommon.CallbackNo();
			}
		});
	}
	private void ClosePopup(System.Action onClosed)
	{

		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(PopupCommonViewModel),
			ContentViewName = this.gameObject.name.Replace("(Clone)", string.Empty),
			AfterClose = (model) =>
			{
				onClosed();
			}
		});
	}

}
