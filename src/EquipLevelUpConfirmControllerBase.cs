/*
 * Binds the three commands of the level up confirm popup (reload, no and yes) to handlers. Each
 * handler casts the sender to EquipLevelUpConfirmViewModel and calls an empty virtual method.
 * Initialize must run before any command executes, since it sets the actions.
 * EquipLevelUpConfirmController overrides yes and no to close the popup and then run the opener's
 * callbacks, while reload keeps its empty body.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip level up confirm commands to overridable methods, one per command.
/// </summary>
public class EquipLevelUpConfirmControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipLevelUpConfirm(viewModel as EquipLevelUpConfirmViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipLevelUpConfirmViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipLevelUpConfirm(EquipLevelUpConfirmViewModel viewModel)
    {
        // An override of InitializeEquipLevelUpConfirm that skips base leaves these three actions
        // unset unless it assigns them itself.
        viewModel.ReloadEquipLevelUpConfirm.Action = ReloadEquipLevelUpConfirmHandler;
        viewModel.EquipLevelUpConfirmNo.Action = EquipLevelUpConfirmNoHandler;
        viewModel.EquipLevelUpConfirmYes.Action = EquipLevelUpConfirmYesHandler;
    }
    
    public virtual void ReloadEquipLevelUpConfirm(EquipLevelUpConfirmViewModel viewModel)
    {
    
    }
    
    public virtual void EquipLevelUpConfirmNo(EquipLevelUpConfirmViewModel viewModel)
    {
    
    }
    
    public virtual void EquipLevelUpConfirmYes(EquipLevelUpConfirmViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadEquipLevelUpConfirmHandler(ReloadEquipLevelUpConfirmCommand command)
    {
         ReloadEquipLevelUpConfirm(command.Sender as EquipLevelUpConfirmViewModel);
    }
    
    public virtual void EquipLevelUpConfirmNoHandler(EquipLevelUpConfirmNoCommand command)
    {
         EquipLevelUpConfirmNo(command.Sender as EquipLevelUpConfirmViewModel);
    }
    
    public virtual void EquipLevelUpConfirmYesHandler(EquipLevelUpConfirmYesCommand command)
    {
         EquipLevelUpConfirmYes(command.Sender as EquipLevelUpConfirmViewModel);
    }
}
