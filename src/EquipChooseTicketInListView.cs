/*
 * Item view for the equipment ticket choose list; its overrides only forward to the base class.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;


public class EquipChooseTicketInListView : EquipChooseTicketInListViewBase
{
    protected override void InitializeViewModel(ViewModel model)
    {
       
        base.InitializeViewModel(model);

    }





    public override void Bind()
    {
        base.Bind();
    }
}
