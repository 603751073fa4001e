/*
 * Shows one selectable payment option: a highlight follows IsSelect, tickets show an icon loaded
 * from the ticket master by ItemId, and other currency types are drawn by CurrencyViewer.
 */
using UnityEngine;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;

public class MoneyInUseView : MoneyInUseViewBase
{
	public Image Icon;
	public CurrencyViewer CurrencyViewer;
	public GameObject ObjInSelect;
	public override void IsSelectChanged(bool arg1)
	{
		base.IsSelectChanged(arg1);
		SetActive(ObjInSelect, arg1);
	}
	public override void TypeChanged(CurrencyType arg1)
	{
		base.TypeChanged(arg1);

		SetActive(Icon, arg1 == CurrencyType.Ticket);
        SetActive(CurrencyViewer, arg1 != CurrencyType.Ticket);
		if (arg1 == CurrencyType.Ticket)
		{
			var ticket = Service<TicketService>.Instance.GetMasterById(MoneyInUse.ItemId);
			// An unknown ticket id leaves the icon as it was.
			if (ticket != null)
			{
				AssetLoaderManager.Instance.LoadSprite(ticket.Icon, (spr) =>
				{
					SetImage(Icon, spr);
				}, false);
			}
		}
		else
		{
            this.CurrencyViewer.SetType(arg1);
		}
	}
}
