/*
 * Holds the state of a box listing the user's equipment for one category: an observable Master
 * category, a collection of EquipInHeroViewModel children and four command signals for selecting,
 * sorting, filtering and clearing. Bind must run first because it creates every wrapper, every
 * signal and the collection that the accessors and Execute methods dereference. Each Execute
 * method publishes a new command, carrying its argument where it has one, and leaves the reaction
 * to subscribers. FillCommands and FillProperties publish the same members by name with their
 * payload types.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
 
/// <summary>
/// View Model Code for: EquipCategoryUserBoxViewModel
/// </summary>
public class EquipCategoryUserBoxViewModelBase : ViewModel
{
    private P<MasterEquipCategory> _MasterProperty;
    
    /// <summary>
    /// The children are EquipInHeroViewModel, not the MasterEquipViewModel used by the master box,
    /// so the two boxes' Equips collections are not interchangeable.
    /// </summary>
    private ModelCollection<EquipInHeroViewModel> _Equips;

    private Signal<SelectUserEquipInCategoryCommand> _SelectUserEquipInCategory;
    private Signal<ChangeSortUserEquipCommand> _ChangeSortUserEquip;
    private Signal<ChangeFilterUserEquipCommand> _ChangeFilterUserEquip;
    private Signal<ClearUserEquipBoxCommand> _ClearUserEquipBox;
        
    public EquipCategoryUserBoxViewModelBase(string id) : base(id)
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
            // Reads and writes MasterProperty.Value, so it throws NullReferenceException before
            // Bind; replacing MasterProperty itself would leave existing subscribers on the old
            // wrapper.
            return MasterProperty.Value;
        }
        set
        {
            MasterProperty.Value = value;
        }
    }
        
    public virtual ModelCollection<EquipInHeroViewModel> Equips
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
    
    public virtual Signal<SelectUserEquipInCategoryCommand> SelectUserEquipInCategory
    {
        get
        {
            return this._SelectUserEquipInCategory;
        }
        set
        {
            this._SelectUserEquipInCategory = value;
        }
    }
    
    public virtual Signal<ChangeSortUserEquipCommand> ChangeSortUserEquip
    {
        get
        {
            return this._ChangeSortUserEquip;
        }
        set
        {
            this._ChangeSortUserEquip = value;
        }
    }
    
    public virtual Signal<ChangeFilterUserEquipCommand> ChangeFilterUserEquip
    {
        get
        {
            return this._ChangeFilterUserEquip;
        }
        set
        {
            this._ChangeFilterUserEquip = value;
        }
    }
    
    public virtual Signal<ClearUserEquipBoxCommand> ClearUserEquipBox
    {
        get
        {
            return this._ClearUserEquipBox;
        }
        set
        {
            this._ClearUserEquipBox = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // The four signals are created in the same order that FillCommands registers them,
        // followed by the wrapper and the collection; a second Bind call replaces each instance.
        SelectUserEquipInCategory = new Signal<SelectUserEquipInCategoryCommand>(this);
        ChangeSortUserEquip = new Signal<ChangeSortUserEquipCommand>(this);
        ChangeFilterUserEquip = new Signal<ChangeFilterUserEquipCommand>(this);
        ClearUserEquipBox = new Signal<ClearUserEquipBoxCommand>(this);
        _MasterProperty = new P<MasterEquipCategory>(this,"Master");

        _Equips = new ModelCollection<EquipInHeroViewModel>(this,"Equips");        
    }
    
    public virtual void ExecuteSelectUserEquipInCategory(EquipInHeroViewModel argument)
    {
         
         SelectUserEquipInCategory.OnNext(new SelectUserEquipInCategoryCommand(){ Argument = argument});
    }
    
    public virtual void ExecuteChangeSortUserEquip(SortDirection argument)
    {
         
         ChangeSortUserEquip.OnNext(new ChangeSortUserEquipCommand(){ Argument = argument});
    }
    
    /// <summary>
    /// The filter travels as a RarityType Argument, and FillCommands registers RarityType as the
    /// ParameterType, so the two must change together.
    /// </summary>
    public virtual void ExecuteChangeFilterUserEquip(RarityType argument)
    {
         
         ChangeFilterUserEquip.OnNext(new ChangeFilterUserEquipCommand(){ Argument = argument});
    }
    
    /// <summary>
    /// Sends an empty command; any clearing of Equips is left to the signal's subscribers, since
    /// nothing here touches the collection.
    /// </summary>
    public virtual void ExecuteClearUserEquipBox()
    {
         ClearUserEquipBox.OnNext(new ClearUserEquipBoxCommand());
    }
    
    /// <summary>
    /// Fills the available commands that can be sent to the VM.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
            // ParameterType mirrors each Execute method's argument: EquipInHeroViewModel,
            // SortDirection and RarityType, with typeof(void) for ClearUserEquipBox, which takes
            // none.
            list.Add(new ViewModelCommandInfo("SelectUserEquipInCategory", SelectUserEquipInCategory) { ParameterType = typeof(EquipInHeroViewModel)});
            list.Add(new ViewModelCommandInfo("ChangeSortUserEquip", ChangeSortUserEquip) { ParameterType = typeof(SortDirection)});
            list.Add(new ViewModelCommandInfo("ChangeFilterUserEquip", ChangeFilterUserEquip) { ParameterType = typeof(RarityType)});
            list.Add(new ViewModelCommandInfo("ClearUserEquipBox", ClearUserEquipBox) { ParameterType = typeof(void)});
    }
    
    
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_MasterProperty,false,false,false,false));

        // Equips is registered with the first two flags set, and the scalar Master with none.
        list.Add(new ViewModelPropertyInfo(_Equips, true, true,false,false));        
    }
}
