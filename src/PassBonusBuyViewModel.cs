/*
 * Holds state for the pass-bonus purchase view. The derived class adds plain fields: the master
 * entry, a purchase-hit flag and two disposables. The base class exposes one observable property,
 * IsBought.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class PassBonusBuyViewModel : PassBonusBuyViewModelBase
{
    public PassBonusBuyViewModel(string id) : base(id)
    {
    }
    public System.IDisposable ReloadComponentDisposable;
    public System.IDisposable ReloadHeroDisposable;
	public bool IsHitBuy;
	public MasterPassBonus Master;
}

public class PassBonusBuyViewModelBase : ViewModel
{
    public PassBonusBuyViewModelBase(string id) : base(id)
    {
    }
	private P<bool> _IsBoughtProperty;
	
	public virtual P<bool> IsBoughtProperty
	{
		get
		{
			return _IsBoughtProperty;
		}
		set
		{
			_IsBoughtProperty = value;
		}
	}
	
	
	public virtual bool IsBought
	{
		get
		{
			// IsBought reads and writes through IsBoughtProperty, which is null until Bind runs or
			// the setter assigns it.
			return IsBoughtProperty.Value;
		}
		set
		{
			IsBoughtProperty.Value = value;
		}
	}

	public override void Bind()
	{
		base.Bind();
		// Bind creates the property object, and FillProperties registers it, so Bind must run
		// before IsBought is used.
		_IsBoughtProperty = new P<bool>(this, "IsBought");
	}
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
		list.Add(new ViewModelPropertyInfo(_IsBoughtProperty, false, false, false, false));
	}
}
