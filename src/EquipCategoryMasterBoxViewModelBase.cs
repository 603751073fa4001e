/*
 * Holds the state of a box that shows master equipment for one category: an observable Master
 * category, a collection of MasterEquipViewModel children and two command signals. Bind creates
 * all of them, so Master and both Execute methods throw NullReferenceException if used before it
 * runs. ExecuteChangeSortEquip and ExecuteSelectEquipInCategory wrap their argument in a new
 * command and publish it through the matching signal. FillCommands and FillProperties expose the
 * same members to the framework by name.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
 
/// <summary>
/// View Model Code for: EquipCategoryMasterBoxViewModel
/// </summary>
public class EquipCategoryMasterBoxViewModelBase : ViewModel
{
    private P<MasterEquipCategory> _MasterProperty;
    
    private ModelCollection<MasterEquipViewModel> _Equips;

    private Signal<ChangeSortEquipCommand> _ChangeSortEquip;
    private Signal<SelectEquipInCategoryCommand> _SelectEquipInCategory;
        
    public EquipCategoryMasterBoxViewModelBase(string id) : base(id)
    {
    }
    
    public virtual P<MasterEquipCategory> MasterProperty
    {
        get
        {
            return this._MasterProperty;
        }
        set
        {
            this._MasterProperty = value;
        }
    }
    
    public virtual MasterEquipCategory Master
    {
        get
        {
            // Passes through to MasterProperty.Value; assigning MasterProperty itself would swap
            // the wrapper instead of changing the value.
            return MasterProperty.Value;
        }
        set
        {
            MasterProperty.Value = value;
        }
    }
        
    public virtual ModelCollection<MasterEquipViewModel> Equips
    {
        get
        {
            return this._Equips;
        }
        set
        {
            this._Equips = value;
        }
    }
    
    public virtual Signal<ChangeSortEquipCommand> ChangeSortEquip
    {
        get
        {
            return this._ChangeSortEquip;
        }
        set
        {
            this._ChangeSortEquip = value;
        }
    }
    
    public virtual Signal<SelectEquipInCategoryCommand> SelectEquipInCategory
    {
        get
        {
            return this._SelectEquipInCategory;
        }
        set
        {
            this._SelectEquipInCategory = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Signals go through the virtual setters, while the wrapper and the collection are written
        // to their fields directly; calling Bind again replaces all of them.
        ChangeSortEquip = new Signal<ChangeSortEquipCommand>(this);
        SelectEquipInCategory = new Signal<SelectEquipInCategoryCommand>(this);
        _MasterProperty = new P<MasterEquipCategory>(this,"Master");

        _Equips = new ModelCollection<MasterEquipViewModel>(this,"Equips");        
    }
    
    /// <summary>
    /// The sort direction travels as the command's Argument, matching the SortDirection parameter
    /// type registered in FillCommands.
    /// </summary>
    public virtual void ExecuteChangeSortEquip(SortDirection argument)
    {
         
         ChangeSortEquip.OnNext(new ChangeSortEquipCommand(){ Argument = argument});
    }
    
    public virtual void ExecuteSelectEquipInCategory(MasterEquipViewModel argument)
    {
         
         SelectEquipInCategory.OnNext(new SelectEquipInCategoryCommand(){ Argument = argument});
    }
    
    /// <summary>
    /// Fills the available commands that can be sent to the VM.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ChangeSortEquip", ChangeSortEquip) { ParameterType = typeof(SortDirection)});
            list.Add(new ViewModelCommandInfo("SelectEquipInCategory", SelectEquipInCategory) { ParameterType = typeof(MasterEquipViewModel)});
    }
    
    
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Master is registered with all four flags false, and Equips is the only entry with the
        // first two set.
        list.Add(new ViewModelPropertyInfo(_MasterProperty,false,false,false,false));

        list.Add(new ViewModelPropertyInfo(_Equips, true, true,false,false));        
    }
}
