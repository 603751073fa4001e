/*
 * Connects the master equip box's two commands, ChangeSortEquip and SelectEquipInCategory, to
 * virtual methods that are empty here. Initialize sets each command's Action to its handler, and
 * each handler passes on the sender, cast to the box view model, together with the command's
 * argument.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the master equip box commands of a category to overridable methods.
/// </summary>
public class EquipCategoryMasterBoxControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipCategoryMasterBox(viewModel as EquipCategoryMasterBoxViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipCategoryMasterBoxViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipCategoryMasterBox(EquipCategoryMasterBoxViewModel viewModel)
    {
        viewModel.ChangeSortEquip.Action = ChangeSortEquipHandler;
        viewModel.SelectEquipInCategory.Action = SelectEquipInCategoryHandler;
    }
    
    /// <summary>
    /// The subclass calls this base method before it reorders the box, so anything added here runs
    /// ahead of the sort.
    /// </summary>
    public virtual void ChangeSortEquip(EquipCategoryMasterBoxViewModel viewModel, SortDirection arg)
    {
    
    }
    
    public virtual void SelectEquipInCategory(EquipCategoryMasterBoxViewModel viewModel, MasterEquipViewModel arg)
    {
    
    }
    
    public virtual void ChangeSortEquipHandler(ChangeSortEquipCommand command)
    {
         // A sender of another type reaches the override as null, while the argument is still
         // passed on.
         ChangeSortEquip(command.Sender as EquipCategoryMasterBoxViewModel, command.Argument);
    }
    
    public virtual void SelectEquipInCategoryHandler(SelectEquipInCategoryCommand command)
    {
         SelectEquipInCategory(command.Sender as EquipCategoryMasterBoxViewModel, command.Argument);
    }
}
