/*
 * Holds a test item's name and description as observable wrappers plus a reload command. Bind
 * creates both wrappers and the signal, so Name, Description and ExecuteReloadTestItem throw
 * NullReferenceException until it runs. FillCommands and FillProperties then list these members
 * for the base ViewModel.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine;
using System.Collections.Generic;
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class TestItemViewModelBase : ViewModel
{
	private P<string> _NameProperty;
	private P<string> _DescriptionProperty;
	private Signal<ReloadTestItemCommand> _ReloadTestItem;
	
    public virtual P<string> NameProperty
	{
		get
		{
			return _NameProperty;
		}
		set
		{
			_NameProperty = value;
		}
	}
	
    public virtual P<string> DescriptionProperty
	{
		get
		{
			return _DescriptionProperty;
		}
		set
		{
			_DescriptionProperty = value;
		}
	}
	
	/// <summary>
	/// Unwraps NameProperty through the virtual accessor, so an override of that accessor changes
	/// where this reads and writes.
	/// </summary>
	public virtual string Name
	{
		get
		{
			return NameProperty.Value;
		}
		set
		{
			NameProperty.Value = value;
		}
	}
	
	public virtual string Description
	{
		get
		{
			return DescriptionProperty.Value;
		}
		set
		{
			DescriptionProperty.Value = value;
		}
	}
	
    public virtual Signal<ReloadTestItemCommand> ReloadTestItem
	{
		get
		{
			return _ReloadTestItem;
		}
		set
		{
			_ReloadTestItem = value;
		}
	}
	
	public TestItemViewModelBase(string id) 
	:
		base(id)
    {
    }

    public override void Bind()
    {
        base.Bind();
		ReloadTestItem = new Signal<ReloadTestItemCommand>(this);
		_NameProperty = new P<string>(this,"Name");
		_DescriptionProperty = new P<string>(this,"Description");
    }

    /// <summary>
    /// Sends a new command with no fields to the subscribers of ReloadTestItem; ParameterType void
    /// in FillCommands matches this parameterless call.
    /// </summary>
    public virtual void ExecuteReloadTestItem()
    {
		ReloadTestItem.OnNext(new ReloadTestItemCommand() 
		{
		});
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadTestItem", ReloadTestItem){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty,false,false,false,false));
    }
}
