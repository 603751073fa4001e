/*
 * Adds a settable callback field, null until assigned, receiving a MasterEquipMiniViewModel.
 */
using System;
using uFrame.MVVM.ViewModels;

public class MasterEquipMiniViewModel : MasterEquipMiniViewModelBase
{
    public Action<MasterEquipMiniViewModel> SelectMasterEquip;
    public MasterEquipMiniViewModel(string id) : base(id)
    {
    }
}
