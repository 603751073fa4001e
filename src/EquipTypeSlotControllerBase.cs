/*
 * Initialize casts the view model and points its SelectThisEquipType command at the handler; the
 * handler casts the command's sender back and calls the empty virtual SelectThisEquipType, which
 * subclasses override.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip type slot's command to an overridable method.
/// </summary>
public class EquipTypeSlotControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The 'as' cast gives null for another view model type, and InitializeEquipTypeSlot then
        // throws on its first line.
        InitializeEquipTypeSlot(viewModel as EquipTypeSlotViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipTypeSlotViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipTypeSlot(EquipTypeSlotViewModel viewModel)
    {
        viewModel.SelectThisEquipType.Action = SelectThisEquipTypeHandler;
    }
    
    public virtual void SelectThisEquipType(EquipTypeSlotViewModel viewModel)
    {
    
    }
    
    public virtual void SelectThisEquipTypeHandler(SelectThisEquipTypeCommand command)
    {
         SelectThisEquipType(command.Sender as EquipTypeSlotViewModel);
    }
}
