/*
 * Extends the ticket hero list view model with an avatar flag, a user mail id and a completion
 * callback.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
using System;

public partial class HeroChooseTicketListViewModel
    : HeroChooseTicketListViewModelBase
{
	public bool isAvatar;
	public long userMailId;
	public Action OnCompleteAction;
    public HeroChooseTicketListViewModel(string id) : base(id)
    {
    }
}
