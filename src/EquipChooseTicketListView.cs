/*
 * Lists the equips that can be chosen with a ticket, creating each entry from the
 * "EquipChooseTicketInList" prefab and destroying an entry's GameObject when it leaves the list.
 * Each time the list is shown it reloads its data and disables the confirm button until an equip
 * is chosen.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;

public class EquipChooseTicketListView : EquipChooseTicketListViewBase
{

    public ListViewPool Pool;
    public GameObject EquipInList;
    public AnimButton confirmButton;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
    }

    public override void AfterShow()
    {
        base.AfterShow();

        EquipChooseTicketList.ExecuteReloadEquipTicketList();
        // Confirm starts disabled on every show, so a choice must be made before confirming.
        confirmButton.Interactable = false;
    }

    public override void curentEquipChanged(EquipViewModel arg1)
    {
        // Choosing an equip only turns confirm on; nothing here turns it off again until the list
        // is shown next.
        if (!confirmButton.Interactable)
        {
            confirmButton.Interactable = true;
        }
    }

    public override ViewBase equipsListCreateView(ViewModel viewModel)
    {
        return InstantiateView("EquipChooseTicketInList", viewModel);
    }

    public override void equipsListAdded(ViewBase view)
    {
        base.equipsListAdded(view);

    }
    public override void equipsListRemoved(ViewBase view)
    {
        base.equipsListRemoved(view);
        // Destroying the removed entry's GameObject keeps it from staying in the scene.
        Destroy(view.gameObject);
    }



    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

}
