/*
 * Subclass of the generated base controller; both overrides only forward to the base methods, so
 * slot setup and selection behave exactly as the base class defines them.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;


public class EquipTypeSlotController : EquipTypeSlotControllerBase
{
    public override void InitializeEquipTypeSlot (EquipTypeSlotViewModel viewModel)
    {
        base.InitializeEquipTypeSlot (viewModel);
    }

    public override void SelectThisEquipType (EquipTypeSlotViewModel viewModel)
    {
        base.SelectThisEquipType (viewModel);
    }
}
