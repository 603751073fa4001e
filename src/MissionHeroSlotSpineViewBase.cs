using System;
using UnityEngine;

using UUF = uFrame.MVVM;
using UUT = System.Threading.Tasks;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
	using Spine;
using Spine.Unity;

/// <summary>
/// View tied to MissionHeroSlotSpineViewModel; it declares no bindings of its own and only sets up
/// the view model type.
/// </summary>
public class MissionHeroSlotSpineViewBase : ViewBase
{

	// default identifier of a `MissionHeroSlotSpineView`.
	public override string DefaultIdentifier
	{
		get
		{
			return base.DefaultIdentifier;
		}
	}

	// View Model Type for MissionHeroSlotSpineView is `MissionHeroSlotSpineViewModel`
	public override Type ViewModelType
	{
		get
		{
			return typeof(MissionHeroSlotSpineViewModel);
		}
	}

	/// <summary>
	/// ViewModel
	/// </summary>
	public MissionHeroSlotSpineViewModel MissionHeroSlotSpine
	{
		get
		{
			return ViewModelObject as MissionHeroSlotSpineViewModel;
		}
	}

	/// <summary>
	/// The model has no inspector values to copy, so only the base setup runs.
	/// </summary>
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);
		// Get the viewmodel and cast it to the correct type
		var viewModel = model as MissionHeroSlotSpineViewModel;
	}
	
	public override void Bind()
	{
		base.Bind();
	}

}
