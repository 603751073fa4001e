/*
 * View model for the purchase-success view. The derived class adds a plain PassBonus field, which
 * raises no change notifications, while the base class only forwards Bind, FillCommands and
 * FillProperties and registers no properties or commands.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class PassBonusBuySuccessViewModel : PassBonusBuySuccessViewModelBase
{
    public PassBonusBuySuccessViewModel(string id) : base(id)
    {
    }
	public MasterPassBonus PassBonus;
}

public class PassBonusBuySuccessViewModelBase : ViewModel
{
    public PassBonusBuySuccessViewModelBase(string id) : base(id)
    {
    }

	public override void Bind()
	{
		base.Bind();
	}
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
	}
	
	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
	}
}
