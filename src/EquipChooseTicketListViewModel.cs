/*
 * Adds plain, non-reactive fields to the base class: a list of ticket equip entries, a disposable
 * load handle, a mail id and a completion callback.
 */
using System.Collections.Generic;
using System;
public class EquipChooseTicketListViewModel : EquipChooseTicketListViewModelBase
{
    public List<EquipChooseTicketInListViewModel> lstEquip = new List<EquipChooseTicketInListViewModel>();
    public IDisposable DisposableLoadEquipList;
    public long userMailId;
    public Action OnCompleteAction;

    public EquipChooseTicketListViewModel(string id)
        : base(id)
    {
    }
}
