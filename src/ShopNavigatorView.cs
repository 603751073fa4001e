/*
 * Fills the shop-navigation popup from its view model on each parameter change. It picks the
 * currency shown, switches between the normal panel and the full-message panel, and relabels the
 * buttons from CheckGotoShop. Icon changes arrive as a separate command.
 */
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ShopNavigatorView : ShopNavigatorViewBase
{
    public CurrencyViewer CurrencyViewer;
    public TextMeshProUGUI LbYesButton;
    public Text TxtFullMessage;
    public GameObject BtnYes;
    public GameObject BtnNo;
    public GameObject PanelNormal;
    public GameObject PanelFull;

	public override void ParamChanged(ObjectParam arg1)
	{
		base.ParamChanged(arg1);
		// A null parameter or null data map leaves the panels and buttons as they were.
		if (arg1 == null || arg1.data == null) { return; }
		
		if (arg1.data.ContainsKey("CurrencyType"))
		{
			// The entry is unboxed as int before the enum cast, so it must hold a boxed int; any
			// other boxed type throws InvalidCastException.
			var type = (CurrencyType)(int)arg1.data["CurrencyType"];
			CurrencyViewer.SetType(type);
			UpdateLayerMessage(type);
        }
        else
		{
            UpdateLayerMessage(CurrencyType.None);
		}
        // Only the result's Key is used. True shows the No button and labels Yes as Shop; false
        // hides No and labels it Accept.
        var layerResult = ShopNavigator.CheckGotoShop();
        UpdateButtons(layerResult.Key);
    }

	private void UpdateLayerMessage(CurrencyType type)
	{
        // Only BoughtRuby shows the full panel with the view model's message. Every other type,
        // None included, shows the normal panel.
        if (type == CurrencyType.BoughtRuby)
		{
			ViewBase.SetActive(PanelFull, true);
			ViewBase.SetActive(PanelNormal, false);
			ViewBase.SetText(TxtFullMessage, ShopNavigator.Message, "{0}");
		}
		else
		{
			ViewBase.SetActive(PanelFull, false);
			ViewBase.SetActive(PanelNormal, true);
		}
    }

	public override void ChangeCurrencyIconExecuted(ChangeCurrencyIconCommand command)
	{
		base.ChangeCurrencyIconExecuted(command);
		// Ids of zero or below leave the current icon in place.
		if (command.Argument > 0)
		{
			CurrencyViewer.SetIcon(command.Argument);
		}
	}

    private void UpdateButtons(bool isGotoShop)
	{
		ViewBase.SetActive(BtnNo, isGotoShop);
		if (isGotoShop)
		{
			LbYesButton.text = Localize.Get("Shop");
		}
		else
		{
			LbYesButton.text = Localize.Get("Accept");
		}
	}
}
