/*
 * Wires each of the six equip commands on the view model to a handler. The handler casts the
 * command's sender back to EquipViewModel and passes it, with the command's argument where there
 * is one, to a virtual method that does nothing here. Initialize must run before any command
 * executes, since it installs the actions. A subclass changes behaviour by overriding the empty
 * methods, as EquipController does for load, compare, select and deselect.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the commands of one equip entry to overridable methods, one per command.
/// </summary>
public class EquipControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // EquipInHeroControllerBase reaches this line through base.Initialize, so its view model
        // gets these six actions before its own three are set.
        InitializeEquip(viewModel as EquipViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipViewModel(string.Empty);
    }
    
    public virtual void InitializeEquip(EquipViewModel viewModel)
    {
        // Setting each Action is what links a command to its handler, so an override of
        // InitializeEquip that skips base leaves these commands without a handler unless it sets
        // them itself.
        viewModel.ShowEquip.Action = ShowEquipHandler;
        viewModel.OnEffect.Action = OnEffectHandler;
        viewModel.LoadCompareEquip.Action = LoadCompareEquipHandler;
        viewModel.DeSelectEquip.Action = DeSelectEquipHandler;
        viewModel.SelectEquip.Action = SelectEquipHandler;
        viewModel.LoadEquip.Action = LoadEquipHandler;
    }
    
    public virtual void ShowEquip(EquipViewModel viewModel, bool arg)
    {
    
    }
    
    public virtual void OnEffect(EquipViewModel viewModel)
    {
    
    }
    
    public virtual void LoadCompareEquip(EquipViewModel viewModel)
    {
    
    }
    
    public virtual void DeSelectEquip(EquipViewModel viewModel)
    {
    
    }
    
    public virtual void SelectEquip(EquipViewModel viewModel)
    {
    
    }
    
    public virtual void LoadEquip(EquipViewModel viewModel)
    {
    
    }
    
    public virtual void ShowEquipHandler(ShowEquipCommand command)
    {
         // ShowEquip is the only command here that carries an argument, the bool in
         // command.Argument; the as cast gives a null view model if the sender is of another type.
         ShowEquip(command.Sender as EquipViewModel, command.Argument);
    }
    
    public virtual void OnEffectHandler(OnEffectCommand command)
    {
         OnEffect(command.Sender as EquipViewModel);
    }
    
    public virtual void LoadCompareEquipHandler(LoadCompareEquipCommand command)
    {
         LoadCompareEquip(command.Sender as EquipViewModel);
    }
    
    public virtual void DeSelectEquipHandler(DeSelectEquipCommand command)
    {
         DeSelectEquip(command.Sender as EquipViewModel);
    }
    
    public virtual void SelectEquipHandler(SelectEquipCommand command)
    {
         SelectEquip(command.Sender as EquipViewModel);
    }
    
    public virtual void LoadEquipHandler(LoadEquipCommand command)
    {
         LoadEquip(command.Sender as EquipViewModel);
    }
}
