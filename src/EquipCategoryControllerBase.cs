/*
 * Connects the equip category tab's SelectThisEquipCategory command to a virtual method.
 * Initialize wires the command's Action to the handler, and the handler passes the sending view
 * model on to SelectThisEquipCategory, which does nothing here.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip category tab's command to an overridable method.
/// </summary>
public class EquipCategoryControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The `as` cast gives null when the model is of another type, and InitializeEquipCategory
        // then fails on its first member access.
        InitializeEquipCategory(viewModel as EquipCategoryViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipCategoryViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipCategory(EquipCategoryViewModel viewModel)
    {
        viewModel.SelectThisEquipCategory.Action = SelectThisEquipCategoryHandler;
    }
    
    public virtual void SelectThisEquipCategory(EquipCategoryViewModel viewModel)
    {
    
    }
    
    public virtual void SelectThisEquipCategoryHandler(SelectThisEquipCategoryCommand command)
    {
         SelectThisEquipCategory(command.Sender as EquipCategoryViewModel);
    }
}
