/*
 * Holds the state of one equipment category entry: an observable IsSelect flag, an observable
 * Master category and a single parameterless selection signal. Bind creates the two wrappers and
 * the signal, so IsSelect, Master and ExecuteSelectThisEquipCategory all need it to have run. The
 * selection command carries no data, so the only thing that identifies the sending category is
 * which view model's signal fired.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
 
 
/// <summary>
/// View Model Code for: EquipCategoryViewModel
/// </summary>
public class EquipCategoryViewModelBase : ViewModel
{
    private P<bool> _IsSelectProperty;
    private P<MasterEquipCategory> _MasterProperty;

    private Signal<SelectThisEquipCategoryCommand> _SelectThisEquipCategory;
        
    public EquipCategoryViewModelBase(string id) : base(id)
    {
    }
    
    public virtual P<bool> IsSelectProperty
    {
        get
        {
            return this._IsSelectProperty;
        }
        set
        {
            this._IsSelectProperty = value;
        }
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
    
    public virtual bool IsSelect
    {
        get
        {
            // IsSelect only stores the flag; nothing here clears other categories' flags when one
            // is selected.
            return IsSelectProperty.Value;
        }
        set
        {
            IsSelectProperty.Value = value;
        }
    }
    
    public virtual MasterEquipCategory Master
    {
        get
        {
            return MasterProperty.Value;
        }
        set
        {
            MasterProperty.Value = value;
        }
    }
        
    public virtual Signal<SelectThisEquipCategoryCommand> SelectThisEquipCategory
    {
        get
        {
            return this._SelectThisEquipCategory;
        }
        set
        {
            this._SelectThisEquipCategory = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // The signal is set through the virtual setter, and the two wrappers go straight into
        // their fields.
        SelectThisEquipCategory = new Signal<SelectThisEquipCategoryCommand>(this);
        _IsSelectProperty = new P<bool>(this,"IsSelect");
        _MasterProperty = new P<MasterEquipCategory>(this,"Master");        
    }
    
    public virtual void ExecuteSelectThisEquipCategory()
    {
         // Publishes an empty command; FillCommands registers it with typeof(void) because there
         // is no argument.
         SelectThisEquipCategory.OnNext(new SelectThisEquipCategoryCommand());
    }
    
    /// <summary>
    /// Fills the available commands that can be sent to the VM.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SelectThisEquipCategory", SelectThisEquipCategory) { ParameterType = typeof(void)});
    }
    
    
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both scalar wrappers are registered with all four flags false.
        list.Add(new ViewModelPropertyInfo(_IsSelectProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_MasterProperty,false,false,false,false));        
    }
}
