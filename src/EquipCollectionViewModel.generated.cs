/*
 * Holds the reactive state of an equip collection view: current equip and category, a select
 * condition, a sort direction, a category collection and an equip collection, plus four command
 * signals. Bind builds every signal, property and collection; before it runs all backing fields
 * are null, and value accessors such as CurrentEquip throw. The Execute methods turn calls into
 * new command objects on the signals, and only ExecuteChangeSortCollectionEquip carries a value, a
 * SortDirection. FillCommands and FillProperties pass these objects with their names and flags to
 * the ViewModel base.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipCollectionViewModelBase : uFrame.MVVM.ViewModels.ViewModel 
{
	/// <summary>
	/// The four P fields and two collections are created only in Bind; nothing in their
	/// declarations initialises them.
	/// </summary>
	private uFrame.MVVM.ViewModels.P<MasterEquipMiniViewModel> _CurrentEquipProperty;
	
	private uFrame.MVVM.ViewModels.P<EquipCategoryViewModel> _CurrentCategoryProperty;
	
	private uFrame.MVVM.ViewModels.P<EquipSelectCondition> _SelectConditionProperty;
	
	private uFrame.MVVM.ViewModels.P<SortDirection> _SortDirectionProperty;
	
	private uFrame.MVVM.ViewModels.ModelCollection<EquipCategoryViewModel> _Categories;
	
	private uFrame.MVVM.ViewModels.ModelCollection<MasterEquipMiniViewModel> _Equips;
	
		private uFrame.MVVM.ViewModels.Signal<FilterEquipCollectionCommand> _FilterEquipCollection;
		
		private uFrame.MVVM.ViewModels.Signal<ReloadPageCollectionEquipDoneCommand> _ReloadPageCollectionEquipDone;
		
		private uFrame.MVVM.ViewModels.Signal<ChangeSortCollectionEquipCommand> _ChangeSortCollectionEquip;
		
		private uFrame.MVVM.ViewModels.Signal<ReloadPageCollectionEquipCommand> _ReloadPageCollectionEquip;
		
    	public EquipCollectionViewModelBase(string id) : base(id)
    	{
    	}
    	
    	/// <summary>
    	/// Each Property accessor returns or replaces the raw P object, and replacing one redirects
    	/// the matching value accessor below to the new instance.
    	/// </summary>
    	public virtual uFrame.MVVM.ViewModels.P<MasterEquipMiniViewModel> CurrentEquipProperty
    	{
    		get { return _CurrentEquipProperty; }
    		set { _CurrentEquipProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipCategoryViewModel> CurrentCategoryProperty
    	{
    		get { return _CurrentCategoryProperty; }
    		set { _CurrentCategoryProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipSelectCondition> SelectConditionProperty
    	{
    		get { return _SelectConditionProperty; }
    		set { _SelectConditionProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<SortDirection> SortDirectionProperty
    	{
    		get { return _SortDirectionProperty; }
    		set { _SortDirectionProperty = value; }
    	}

    	/// <summary>
    	/// Value accessors go through the virtual Property accessors rather than the fields, so a
    	/// subclass override of CurrentEquipProperty also changes what CurrentEquip reads and
    	/// writes.
    	/// </summary>
    	public virtual MasterEquipMiniViewModel CurrentEquip
    	{
    		get { return CurrentEquipProperty.Value; }
    		set { CurrentEquipProperty.Value = value; }
    	}
    	
    	public virtual EquipCategoryViewModel CurrentCategory
    	{
    		get { return CurrentCategoryProperty.Value; }
    		set { CurrentCategoryProperty.Value = value; }
    	}
    	
    	public virtual EquipSelectCondition SelectCondition
    	{
    		get { return SelectConditionProperty.Value; }
    		set { SelectConditionProperty.Value = value; }
    	}
    	
    	/// <summary>
    	/// Inside this class SortDirection names both this property and its type; C# tells them
    	/// apart by context.
    	/// </summary>
    	public virtual SortDirection SortDirection
    	{
    		get { return SortDirectionProperty.Value; }
    		set { SortDirectionProperty.Value = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.ModelCollection<EquipCategoryViewModel> Categories
    	{
    		get { return _Categories; }
    		set { _Categories = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.ModelCollection<MasterEquipMiniViewModel> Equips
    	{
    		get { return _Equips; }
    		set { _Equips = value; }
    	}

    	
    	public virtual uFrame.MVVM.ViewModels.Signal<FilterEquipCollectionCommand> FilterEquipCollection
    	{
    		get { return _FilterEquipCollection; }
    		set { _FilterEquipCollection = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ReloadPageCollectionEquipDoneCommand> ReloadPageCollectionEquipDone
    	{
    		get { return _ReloadPageCollectionEquipDone; }
    		set { _ReloadPageCollectionEquipDone = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ChangeSortCollectionEquipCommand> ChangeSortCollectionEquip
    	{
    		get { return _ChangeSortCollectionEquip; }
    		set { _ChangeSortCollectionEquip = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.Signal<ReloadPageCollectionEquipCommand> ReloadPageCollectionEquip
    	{
    		get { return _ReloadPageCollectionEquip; }
    		set { _ReloadPageCollectionEquip = value; }
    	}
    	
    	/// <summary>
    	/// Signals are created first, then the four properties, then Categories and Equips; each
    	/// gets this view model as owner and its public name as string.
    	/// </summary>
    	public override void Bind()
    	{
            base.Bind();
    		FilterEquipCollection = new uFrame.MVVM.ViewModels.Signal<FilterEquipCollectionCommand>(this);
    		ReloadPageCollectionEquipDone = new uFrame.MVVM.ViewModels.Signal<ReloadPageCollectionEquipDoneCommand>(this);
    		ChangeSortCollectionEquip = new uFrame.MVVM.ViewModels.Signal<ChangeSortCollectionEquipCommand>(this);
    		ReloadPageCollectionEquip = new uFrame.MVVM.ViewModels.Signal<ReloadPageCollectionEquipCommand>(this);
    		
    		_CurrentEquipProperty = new uFrame.MVVM.ViewModels.P<MasterEquipMiniViewModel>(this, "CurrentEquip");
    		_CurrentCategoryProperty = new uFrame.MVVM.ViewModels.P<EquipCategoryViewModel>(this, "CurrentCategory");
    		_SelectConditionProperty = new uFrame.MVVM.ViewModels.P<EquipSelectCondition>(this, "SelectCondition");
    		_SortDirectionProperty = new uFrame.MVVM.ViewModels.P<SortDirection>(this, "SortDirection");
    		_Categories = new uFrame.MVVM.ViewModels.ModelCollection<EquipCategoryViewModel>(this, "Categories");
    		_Equips = new uFrame.MVVM.ViewModels.ModelCollection<MasterEquipMiniViewModel>(this, "Equips");
    	}
    	
    	/// <summary>
    	/// Builds a new empty command on each call and throws if Bind has not yet created the
    	/// signal.
    	/// </summary>
    	public virtual void ExecuteFilterEquipCollection()
    	{
    	    FilterEquipCollection.OnNext(new FilterEquipCollectionCommand());
    	}
    	
    	public virtual void ExecuteReloadPageCollectionEquipDone()
    	{
    	    ReloadPageCollectionEquipDone.OnNext(new ReloadPageCollectionEquipDoneCommand());
    	}
    	
    	/// <summary>
    	/// The argument rides on the command's Argument field, so a call with a given SortDirection
    	/// delivers a command whose Argument equals that value to the signal's subscribers.
    	/// </summary>
    	public virtual void ExecuteChangeSortCollectionEquip(SortDirection argument)
    	{
    	    ChangeSortCollectionEquip.OnNext(new ChangeSortCollectionEquipCommand() {Argument = argument});
    	}
    	
    	public virtual void ExecuteReloadPageCollectionEquip()
    	{
    	    ReloadPageCollectionEquip.OnNext(new ReloadPageCollectionEquipCommand());
    	}
    	
    	/// <summary>
    	/// Only ChangeSortCollectionEquip declares a parameter type, SortDirection, which matches
    	/// the argument its Execute method sends; the other three declare void.
    	/// </summary>
    	protected override void FillCommands (List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("FilterEquipCollection", FilterEquipCollection){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadPageCollectionEquipDone", ReloadPageCollectionEquipDone){ ParameterType = typeof(void)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChangeSortCollectionEquip", ChangeSortCollectionEquip){ ParameterType = typeof(SortDirection)});
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ReloadPageCollectionEquip", ReloadPageCollectionEquip){ ParameterType = typeof(void)});
    	}
    	
    	/// <summary>
    	/// Flags differ per entry: the two current-item properties set only the first,
    	/// SelectCondition sets none, SortDirection sets only the third, and both collections set
    	/// the first two.
    	/// </summary>
    	protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CurrentEquipProperty, true, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CurrentCategoryProperty, true, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SelectConditionProperty, false, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SortDirectionProperty, false, false, true, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Categories, true, true, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Equips, true, true, false, false));
    	}
}
