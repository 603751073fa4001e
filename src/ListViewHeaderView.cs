/*
 * Binds a list header view model but ignores its Id and Name changes, so this view shows neither.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class ListViewHeaderView : ListViewHeaderViewBase
{
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);

	}

	public override void Bind()
	{
		base.Bind();

	}

	public override void IdChanged(int arg1)
	{
	}

	public override void NameChanged(string arg1)
	{
	}
}
