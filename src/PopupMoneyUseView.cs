/*
 * Lets the user pick one payment ticket. Each child MoneyInUse view model is subscribed to its
 * SelectThisTicket command, and selecting a ticket marks it selected, copies its title and
 * question into the yes text and message, and clears the others. Yes closes the popup and passes
 * the first selected ticket to CallbackYes; No closes it and calls CallbackNo.
 */
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using UniRx;
using DG.Tweening;

public class PopupMoneyUseView : PopupMoneyUseViewBase
{

	public TextMeshProUGUI TextYes;
	public TextMeshProUGUI TextNo;

	public override ViewBase TicketsCreateView(ViewModel viewModel)
	{
		var part = viewModel as MoneyInUseViewModel;

		if (part != null)
		{
			// The subscription is made as each child view is created, so selecting that ticket
			// routes to OnSelectOneTicket.
			part
				.SelectThisTicket
				.Subscribe((command) =>
				{
					OnSelectOneTicket(command.Sender as MoneyInUseViewModel);
				});
		}
		return InstantiateView(viewModel);
	}

	public override void TicketsRemoved(ViewBase view)
	{
		if (view.gameObject != null)
		{
			Destroy(view.gameObject);
		}
	}

	public override void TextNoChanged(string arg1)
	{
		base.TextNoChanged(arg1);
		TextNo.text = arg1;
	}

	public override void TextYesChanged(string arg1)
	{
		base.TextYesChanged(arg1);
		TextYes.text = arg1;
	}

	public void OnSelectOneTicket(MoneyInUseViewModel ticket)
	{
		ticket.IsSelect = true;
		PopupMoneyUse.TextYes = ticket.Title;
        PopupMoneyUse.Message = ticket.Question;

		foreach (var model in PopupMoneyUse.Tickets)
		{
			// Every model not equal to the chosen one is deselected.
			if (!model.Equals(ticket))
			{
				model.IsSelect = false;
			}
		}

	}
	public void OnConfirmYes()
	{
		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(PopupMoneyUseViewModel),
			AfterClose = (popupModel) =>
			{
				if (PopupMoneyUse.CallbackYes != null)
				{
					// If no ticket is selected, CallbackYes is not called.
					foreach (var model in PopupMoneyUse.Tickets)
					{
						if (model.IsSelect)
						{
							PopupMoneyUse.CallbackYes(model);
							break;
						}
					}
				}
			}
		}
		);
	}
	public void OnConfirmNo()
	{
		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(PopupMoneyUseViewModel),
			AfterClose = (model) =>
			{
				if (PopupMoneyUse.CallbackNo != null)
				{
					PopupMoneyUse.CallbackNo();
				}
			}
		});
	}
}
