/*
 * Creates PopupConfirmExpandEquipViewModel instances and, during initialization, points the view
 * model's ReloadConfirmExpandEquip command at ReloadConfirmExpandEquipHandler.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the expand equip confirm popup's command to an overridable method.
/// </summary>
public class PopupConfirmExpandEquipControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The as cast gives null for any other view model type, which then fails at the Action
        // assignment.
        InitializePopupConfirmExpandEquip(viewModel as PopupConfirmExpandEquipViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new PopupConfirmExpandEquipViewModel(string.Empty);
    }
    
    public virtual void InitializePopupConfirmExpandEquip(PopupConfirmExpandEquipViewModel viewModel)
    {
        // An override that does not call this base method leaves the reload command with no
        // action.
        viewModel.ReloadConfirmExpandEquip.Action = ReloadConfirmExpandEquipHandler;
    }
    
    public virtual void ReloadConfirmExpandEquip(PopupConfirmExpandEquipViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadConfirmExpandEquipHandler(ReloadConfirmExpandEquipCommand command)
    {
         // The sender is cast with as, so a command sent from another view model type reaches
         // ReloadConfirmExpandEquip as null.
         ReloadConfirmExpandEquip(command.Sender as PopupConfirmExpandEquipViewModel);
    }
}
