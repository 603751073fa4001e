using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
 
/// <summary>
/// View Model Code for: EquipChooseTicketInListViewModel
/// </summary>
public class EquipChooseTicketInListViewModelBase : EquipViewModel
{
    
    /// <summary>
    /// Derives from EquipViewModel, so a ticket can sit in lists of equips.
    /// </summary>
    public EquipChooseTicketInListViewModelBase(string id) : base(id)
    {
    }
    
    /// <summary>
    /// Only calls the base, so a ticket gets exactly the bindings of EquipViewModel.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
    }
    
    /// <summary>
    /// Fills the available commands that can be sent to the VM.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
