/*
 * Connects the equip confirm popup's three commands to overridable methods:
 * InitializePopupEquipConfirm points each command's Action at a handler, and each handler passes
 * the command's sender, cast with as, to an empty virtual method that subclasses override.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip confirm popup commands to overridable methods, one per command.
/// </summary>
public class PopupEquipConfirmControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializePopupEquipConfirm(viewModel as PopupEquipConfirmViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new PopupEquipConfirmViewModel(string.Empty);
    }
    
    public virtual void InitializePopupEquipConfirm(PopupEquipConfirmViewModel viewModel)
    {
        // Assigning Action replaces whatever handler the command held before, so each command ends
        // up calling exactly one handler method of this controller.
        viewModel.PopupConfirmYes.Action = PopupConfirmYesHandler;
        viewModel.PopupConfirmNo.Action = PopupConfirmNoHandler;
        viewModel.LoadPopupConfirmEquip.Action = LoadPopupConfirmEquipHandler;
    }
    
    public virtual void PopupConfirmYes(PopupEquipConfirmViewModel viewModel)
    {
    
    }
    
    public virtual void PopupConfirmNo(PopupEquipConfirmViewModel viewModel)
    {
    
    }
    
    public virtual void LoadPopupConfirmEquip(PopupEquipConfirmViewModel viewModel)
    {
    
    }
    
    public virtual void PopupConfirmYesHandler(PopupConfirmYesCommand command)
    {
         // A sender that is not a PopupEquipConfirmViewModel reaches PopupConfirmYes as null; the
         // other two handlers behave the same way.
         PopupConfirmYes(command.Sender as PopupEquipConfirmViewModel);
    }
    
    public virtual void PopupConfirmNoHandler(PopupConfirmNoCommand command)
    {
         PopupConfirmNo(command.Sender as PopupEquipConfirmViewModel);
    }
    
    public virtual void LoadPopupConfirmEquipHandler(LoadPopupConfirmEquipCommand command)
    {
         LoadPopupConfirmEquip(command.Sender as PopupEquipConfirmViewModel);
    }
}
