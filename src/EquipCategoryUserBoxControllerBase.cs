/*
 * Connects the owned equip box's four commands (select, sort, filter and clear) to virtual methods
 * that are empty here. Initialize wires each command's Action to a handler. Each handler casts the
 * sender to the box view model and passes it on, along with the command's argument when the
 * command has one.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the owned equip box commands of a category to overridable methods.
/// </summary>
public class EquipCategoryUserBoxControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // If the model is not an EquipCategoryUserBoxViewModel, the cast gives null and the wiring
        // below fails on its first member access.
        InitializeEquipCategoryUserBox(viewModel as EquipCategoryUserBoxViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipCategoryUserBoxViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipCategoryUserBox(EquipCategoryUserBoxViewModel viewModel)
    {
        viewModel.SelectUserEquipInCategory.Action = SelectUserEquipInCategoryHandler;
        viewModel.ChangeSortUserEquip.Action = ChangeSortUserEquipHandler;
        viewModel.ChangeFilterUserEquip.Action = ChangeFilterUserEquipHandler;
        viewModel.ClearUserEquipBox.Action = ClearUserEquipBoxHandler;
    }
    
    public virtual void SelectUserEquipInCategory(EquipCategoryUserBoxViewModel viewModel, EquipInHeroViewModel arg)
    {
    
    }
    
    /// <summary>
    /// The subclass overrides select, filter and clear but not this method, so a sort command ends
    /// in this empty method.
    /// </summary>
    public virtual void ChangeSortUserEquip(EquipCategoryUserBoxViewModel viewModel, SortDirection arg)
    {
    
    }
    
    /// <summary>
    /// The rarity passed here reaches the subclass, where RarityType.Zero means that no filter is
    /// applied.
    /// </summary>
    public virtual void ChangeFilterUserEquip(EquipCategoryUserBoxViewModel viewModel, RarityType arg)
    {
    
    }
    
    public virtual void ClearUserEquipBox(EquipCategoryUserBoxViewModel viewModel)
    {
    
    }
    
    public virtual void SelectUserEquipInCategoryHandler(SelectUserEquipInCategoryCommand command)
    {
         SelectUserEquipInCategory(command.Sender as EquipCategoryUserBoxViewModel, command.Argument);
    }
    
    public virtual void ChangeSortUserEquipHandler(ChangeSortUserEquipCommand command)
    {
         ChangeSortUserEquip(command.Sender as EquipCategoryUserBoxViewModel, command.Argument);
    }
    
    public virtual void ChangeFilterUserEquipHandler(ChangeFilterUserEquipCommand command)
    {
         ChangeFilterUserEquip(command.Sender as EquipCategoryUserBoxViewModel, command.Argument);
    }
    
    public virtual void ClearUserEquipBoxHandler(ClearUserEquipBoxCommand command)
    {
         // Clearing takes no argument, so only the sender is passed on.
         ClearUserEquipBox(command.Sender as EquipCategoryUserBoxViewModel);
    }
}
