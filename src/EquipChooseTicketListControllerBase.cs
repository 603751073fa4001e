/*
 * Connects the equip ticket choice screen's three commands to virtual methods that are empty here.
 * Initialize sets each command's Action to a handler, and each handler casts the sender to the
 * list view model and calls the matching method.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Routes the equip ticket choice commands to overridable methods, one per command.
/// </summary>
public class EquipChooseTicketListControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipChooseTicketList(viewModel as EquipChooseTicketListViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new EquipChooseTicketListViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipChooseTicketList(EquipChooseTicketListViewModel viewModel)
    {
        viewModel.OnLoadEquipComplete.Action = OnLoadEquipCompleteHandler;
        viewModel.ReloadEquipTicketList.Action = ReloadEquipTicketListHandler;
        viewModel.ConfirmChooseEquip.Action = ConfirmChooseEquipHandler;
    }
    
    /// <summary>
    /// The subclass raises OnLoadEquipComplete at the end of its reload but does not override this
    /// method, so by default the signal stops here.
    /// </summary>
    public virtual void OnLoadEquipComplete(EquipChooseTicketListViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadEquipTicketList(EquipChooseTicketListViewModel viewModel)
    {
    
    }
    
    /// <summary>
    /// The subclass's claim runs after this base call, so code placed here runs before its
    /// selection and full box checks.
    /// </summary>
    public virtual void ConfirmChooseEquip(EquipChooseTicketListViewModel viewModel)
    {
    
    }
    
    public virtual void OnLoadEquipCompleteHandler(OnLoadEquipCompleteCommand command)
    {
         OnLoadEquipComplete(command.Sender as EquipChooseTicketListViewModel);
    }
    
    public virtual void ReloadEquipTicketListHandler(ReloadEquipTicketListCommand command)
    {
         ReloadEquipTicketList(command.Sender as EquipChooseTicketListViewModel);
    }
    
    public virtual void ConfirmChooseEquipHandler(ConfirmChooseEquipCommand command)
    {
         ConfirmChooseEquip(command.Sender as EquipChooseTicketListViewModel);
    }
}
