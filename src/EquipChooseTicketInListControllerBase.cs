using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Inherits EquipController, so an equip of the ticket list gets the equip commands; it adds none of its own.
/// </summary>
public class EquipChooseTicketInListControllerBase : EquipController
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipChooseTicketInList(viewModel as EquipChooseTicketInListViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipChooseTicketInListViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipChooseTicketInList(EquipChooseTicketInListViewModel viewModel)
    {
    }
}
