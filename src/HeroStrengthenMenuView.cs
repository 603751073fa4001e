/*
 * Binds the hero strengthen menu and adds nothing beyond its base class's behaviour.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class HeroStrengthenMenuView : HeroStrengthenMenuViewBase
{
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);

	}

	public override void Bind()
	{
		base.Bind();

	}



}
