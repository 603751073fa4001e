/*
 * Holds two EquipViewModel values for a level-up result, ResultEquip and BaseEquip, and has no
 * commands. Bind creates both properties; until then the accessors throw on a null backing field.
 */
using System.Collections.Generic;

public class EquipLevelUpResultViewModelBase : uFrame.MVVM.ViewModels.ViewModel 
{
	private uFrame.MVVM.ViewModels.P<EquipViewModel> _ResultEquipProperty;
	
	private uFrame.MVVM.ViewModels.P<EquipViewModel> _BaseEquipProperty;
	
    	public EquipLevelUpResultViewModelBase(string id) : base(id)
    	{
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipViewModel> ResultEquipProperty
    	{
    		get { return _ResultEquipProperty; }
    		set { _ResultEquipProperty = value; }
    	}
    	
    	public virtual uFrame.MVVM.ViewModels.P<EquipViewModel> BaseEquipProperty
    	{
    		get { return _BaseEquipProperty; }
    		set { _BaseEquipProperty = value; }
    	}

    	public virtual EquipViewModel ResultEquip
    	{
    		get { return ResultEquipProperty.Value; }
    		set { ResultEquipProperty.Value = value; }
    	}
    	
    	public virtual EquipViewModel BaseEquip
    	{
    		get { return BaseEquipProperty.Value; }
    		set { BaseEquipProperty.Value = value; }
    	}

    	
    	/// <summary>
    	/// Both properties are created after base.Bind, each with its own name string, so the two
    	/// values of the same type stay distinct.
    	/// </summary>
    	public override void Bind()
    	{
            base.Bind();
    		_ResultEquipProperty = new uFrame.MVVM.ViewModels.P<EquipViewModel>(this, "ResultEquip");
    		_BaseEquipProperty = new uFrame.MVVM.ViewModels.P<EquipViewModel>(this, "BaseEquip");
    	}
    	
    	/// <summary>
    	/// Only forwards to the base, since this view model adds no signals.
    	/// </summary>
    	protected override void FillCommands (List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    	}
    	
    	/// <summary>
    	/// Both properties register with only the first flag set.
    	/// </summary>
    	protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ResultEquipProperty, true, false, false, false));
    		list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BaseEquipProperty, true, false, false, false));
    	}
}
