/*
 * Initialize runs the base setup, then InitializeMasterEquip gives the deselect, select and load
 * commands their handlers. Each handler casts the command's sender with as and calls the matching
 * empty virtual method.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the master equip commands to overridable methods, one per command.
/// </summary>
public class MasterEquipControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeMasterEquip(viewModel as MasterEquipViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new MasterEquipViewModel(string.Empty);
    }
    
    public virtual void InitializeMasterEquip(MasterEquipViewModel viewModel)
    {
        viewModel.DeSelectMasterEquip.Action = DeSelectMasterEquipHandler;
        viewModel.SelectMasterEquip.Action = SelectMasterEquipHandler;
        viewModel.LoadMasterEquip.Action = LoadMasterEquipHandler;
    }
    
    /// <summary>
    /// Empty hooks for subclasses to override. The handlers pass in the sender, or null when it is
    /// not a MasterEquipViewModel.
    /// </summary>
    public virtual void DeSelectMasterEquip(MasterEquipViewModel viewModel)
    {
    
    }
    
    public virtual void SelectMasterEquip(MasterEquipViewModel viewModel)
    {
    
    }
    
    public virtual void LoadMasterEquip(MasterEquipViewModel viewModel)
    {
    
    }
    
    public virtual void DeSelectMasterEquipHandler(DeSelectMasterEquipCommand command)
    {
         DeSelectMasterEquip(command.Sender as MasterEquipViewModel);
    }
    
    public virtual void SelectMasterEquipHandler(SelectMasterEquipCommand command)
    {
         SelectMasterEquip(command.Sender as MasterEquipViewModel);
    }
    
    public virtual void LoadMasterEquipHandler(LoadMasterEquipCommand command)
    {
         LoadMasterEquip(command.Sender as MasterEquipViewModel);
    }
}
