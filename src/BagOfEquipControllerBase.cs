/*
 * Connects each command of a BagOfEquipViewModel to a handler when the controller initializes that
 * view model. Each handler casts the command's sender to BagOfEquipViewModel and passes it, with
 * the command's argument when there is one, to a virtual method whose body is empty, which a
 * subclass overrides to do the work. InitializeBagOfEquip has to run before any of these commands
 * is executed, since it is what sets their actions.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip bag commands to overridable methods, one per command.
/// </summary>
public class BagOfEquipControllerBase : Controller
{
    /// <summary>
    /// The base initialization runs first; only then are the bag's command actions set.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeBagOfEquip(viewModel as BagOfEquipViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new BagOfEquipViewModel(string.Empty);
    }
    
    /// <summary>
    /// An override that does not call base leaves the commands with no action, so executing them
    /// reaches none of the methods below.
    /// </summary>
    public virtual void InitializeBagOfEquip(BagOfEquipViewModel viewModel)
    {
        viewModel.SetEquipToCompare.Action = SetEquipToCompareHandler;
        viewModel.ShowAllEquipInBag.Action = ShowAllEquipInBagHandler;
        viewModel.HideAllEquipInBag.Action = HideAllEquipInBagHandler;
        viewModel.RunFilterCondition.Action = RunFilterConditionHandler;
        viewModel.LoadEquipBag.Action = LoadEquipBagHandler;
        viewModel.SelectEquipInBag.Action = SelectEquipInBagHandler;
        viewModel.DeSelectEquipInBag.Action = DeSelectEquipInBagHandler;
        viewModel.SelectFirstEquipInBag.Action = SelectFirstEquipInBagHandler;
    }
    
    public virtual void SetEquipToCompare(BagOfEquipViewModel viewModel, UserEquip arg)
    {
    
    }
    
    public virtual void ShowAllEquipInBag(BagOfEquipViewModel viewModel)
    {
    
    }
    
    /// <summary>
    /// The only bag method that takes a string, passed through unchanged from the command's
    /// argument.
    /// </summary>
    public virtual void HideAllEquipInBag(BagOfEquipViewModel viewModel, string arg)
    {
    
    }
    
    public virtual void RunFilterCondition(BagOfEquipViewModel viewModel)
    {
    
    }
    
    public virtual void LoadEquipBag(BagOfEquipViewModel viewModel)
    {
    
    }
    
    /// <summary>
    /// The entry to select or deselect arrives as the command's argument, an EquipViewModel.
    /// </summary>
    public virtual void SelectEquipInBag(BagOfEquipViewModel viewModel, EquipViewModel arg)
    {
    
    }
    
    public virtual void DeSelectEquipInBag(BagOfEquipViewModel viewModel, EquipViewModel arg)
    {
    
    }
    
    public virtual void SelectFirstEquipInBag(BagOfEquipViewModel viewModel)
    {
    
    }
    
    /// <summary>
    /// The as cast gives null for a sender of another type, so the override then receives a null
    /// view model; the other handlers cast the same way.
    /// </summary>
    public virtual void SetEquipToCompareHandler(SetEquipToCompareCommand command)
    {
         SetEquipToCompare(command.Sender as BagOfEquipViewModel, command.Argument);
    }
    
    public virtual void ShowAllEquipInBagHandler(ShowAllEquipInBagCommand command)
    {
         ShowAllEquipInBag(command.Sender as BagOfEquipViewModel);
    }
    
    public virtual void HideAllEquipInBagHandler(HideAllEquipInBagCommand command)
    {
         HideAllEquipInBag(command.Sender as BagOfEquipViewModel, command.Argument);
    }
    
    public virtual void RunFilterConditionHandler(RunFilterConditionCommand command)
    {
         RunFilterCondition(command.Sender as BagOfEquipViewModel);
    }
    
    public virtual void LoadEquipBagHandler(LoadEquipBagCommand command)
    {
         LoadEquipBag(command.Sender as BagOfEquipViewModel);
    }
    
    public virtual void SelectEquipInBagHandler(SelectEquipInBagCommand command)
    {
         SelectEquipInBag(command.Sender as BagOfEquipViewModel, command.Argument);
    }
    
    public virtual void DeSelectEquipInBagHandler(DeSelectEquipInBagCommand command)
    {
         DeSelectEquipInBag(command.Sender as BagOfEquipViewModel, command.Argument);
    }
    
    public virtual void SelectFirstEquipInBagHandler(SelectFirstEquipInBagCommand command)
    {
         SelectFirstEquipInBag(command.Sender as BagOfEquipViewModel);
    }
}
