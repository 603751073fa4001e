/*
 * Minimal controller base for reward package entries: the view model has no commands to bind, so
 * initialization only casts and forwards.
 */
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public  class RewardPackageChildControllerBase  : uFrame.MVVM.Controller {

	
	public override void Initialize (uFrame.MVVM.ViewModels.ViewModel viewModel){
		base.Initialize(viewModel);
		InitializeRewardPackageChild(((RewardPackageChildViewModel)(viewModel)));
		
	}
	
	/// <summary>
	/// Supplies a blank entry view model built with an empty string argument.
	/// </summary>
	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty () {
	  return new RewardPackageChildViewModel(string.Empty);
	}
	
	public virtual void InitializeRewardPackageChild(RewardPackageChildViewModel viewModel){
		
	}
}
